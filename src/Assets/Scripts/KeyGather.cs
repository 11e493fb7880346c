/*
 * Special-key pickup for Classic mode. It is removed at start if this level's key is already
 * stored or the mode is not Classic. Otherwise a Car or Tire touch sets General.gatherKey, hides
 * the pickup and plays its sound, and Reset restores it unless the key has been stored since.
 */
using UnityEngine;

public class KeyGather : IResetable
{

    General general;

    void Start()
    {
        general = Camera.main.GetComponent<General>();

        // -1 is the fallback when nothing is stored under the level-prefixed key, so any stored
        // value counts as collected.
        if (PlayerPrefs.GetInt(Manager.level + "specialkey", -1) != -1 || Manager.gameType != (int)Types.Classic)
        {

            GetComponent<SpriteRenderer>().enabled = false;
            GetComponent<BoxCollider2D>().enabled = false;
            Destroy(gameObject);
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Car" || other.tag == "Tire")
        {
            general.gatherKey = true;
            GetComponent<SpriteRenderer>().enabled = false;
            GetComponent<BoxCollider2D>().enabled = false;
            GetComponent<AudioSource>().Play();
        }
    }

    public override void Set()
    {

    }

    public override void Reset()
    {
        GetComponent<SpriteRenderer>().enabled = true;
        GetComponent<BoxCollider2D>().enabled = true;

        if (PlayerPrefs.GetInt(Manager.level + "specialkey", -1) != -1)
        {
            Destroy(gameObject);
            GetComponent<SpriteRenderer>().enabled = false;
            GetComponent<BoxCollider2D>().enabled = false;
        }
    }

}
