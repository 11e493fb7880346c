using UnityEngine;

//Everything that takes part in a test drive: General.Set starts the drive, General.Reset goes back to drawing
public abstract class IResetable : MonoBehaviour
{
    public abstract void Set();

    public abstract void Reset();
}
