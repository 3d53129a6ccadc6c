/*
 * Shares the player position. UpdatePosition stores the latest value, while SetPosition only
 * raises PositionChanged so a listener moves the character.
 */
using System;
using UnityEngine;

public class PlayerController
{
    public event EventHandler<Vector3> PositionChanged;

    private Vector3 _Position;
    public Vector3 Position => this._Position;

    public void UpdatePosition(Vector3 newPosition)
    {
        this._Position = newPosition;
    }

    public void SetPosition(Vector3 newPosition)
    {
        this.PositionChanged?.Invoke(this, newPosition);
    }
}
