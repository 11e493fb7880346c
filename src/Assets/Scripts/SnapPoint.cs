using UnityEngine;

//A point where beams join; a beam may be drawn from a base point
public class SnapPoint : MonoBehaviour
{
    public bool isBase;
}
