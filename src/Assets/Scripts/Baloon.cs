using UnityEngine;

//A balloon of the level; a restart puts it back where it began
public class Baloon : MonoBehaviour
{
    private Vector3 startPosition;

    void Awake()
    {
        startPosition = transform.position;
    }

    public void Reset()
    {
        transform.position = startPosition;
    }
}
