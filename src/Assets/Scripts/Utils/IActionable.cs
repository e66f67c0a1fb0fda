/*
 * Contract for objects that perform a single parameterless action.
 */
using UnityEngine;

public interface IActionable {
    void DoAction();
}
