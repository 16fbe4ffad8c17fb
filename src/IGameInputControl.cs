/*
 * Receives each touch as a world position, the object hit and its state.
 */
using UnityEngine;

public interface IGameInputControl
{
    void UpdateInput(Vector2 position, GameObject obj, GameEnum.InputState state);
}
