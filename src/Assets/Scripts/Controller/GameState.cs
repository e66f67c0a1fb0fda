/*
 * Declares an empty GameState class with no members.
 */
using UnityEngine;

public class GameState {
}
