/*
 * Writes the current bridge into two PlayerPrefs strings keyed by level, and rebuilds the bridge
 * from them. LoadGame parses everything into General.Record values before touching the scene, so
 * any parse failure shows warning 8 and leaves the bridge unchanged. Only after that does it
 * destroy the beams and the non-anchor snaps, clear the records, reset the money in classic, and
 * recreate each beam through BeamTool.BeamCreator. Snaps are looked up by their saved names, so
 * two snaps with the same name make the load fail.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

//Saves and loads the bridge of a level, in the format of Menu.Saving:
//snaps "name,x,y:" and beams "kind,name,x,y,material,...,solid:" where kind 0 joins two saved snaps by name,
//1 runs from an anchor (its x,y after the snap) to a snap, and 2 from a snap to an anchor
public class Saver
{
    private int level;
    private General general;

    public Saver(int level_, General general_)
    {
        level = level_;
        general = general_;
    }

    private string Key(string kind)
    {
        // Level 3 gives "snap3" in classic and "snap3sandbox" in sandbox, so the two modes keep
        // separate saves. Special gets no suffix and shares the classic key.
        return kind + level + ((Manager.gameType == (int)Types.Sandbox) ? "sandbox" : string.Empty);
    }

    //A point as "x,y", and back
    private static string Place(Vector3 point)
    {
        // Uses the invariant culture so the decimal mark is '.', never a ',' that would break the
        // comma split in LoadGame.
        return point.x.ToString(CultureInfo.InvariantCulture) + "," + point.y.ToString(CultureInfo.InvariantCulture);
    }

    private static Vector3 Point(string[] fields, int at)
    {
        return new Vector3(float.Parse(fields[at], CultureInfo.InvariantCulture), float.Parse(fields[at + 1], CultureInfo.InvariantCulture), 0);
    }

    public void SaveGame()
    {
        string snaps = string.Empty;
        string beams = string.Empty;
        foreach (GameObject sn in GameObject.FindGameObjectsWithTag("Snap"))
        {
            if (sn.name != "Anchor")
            {
                // Anchors are not saved. They stay in the scene, and beam ends on them are stored
                // as coordinates instead.
                snaps += sn.name + "," + Place(sn.transform.position) + ":";
            }
        }
        foreach (GameObject bm in GameObject.FindGameObjectsWithTag("Beam"))
        {
            Beam beam = bm.GetComponent<Beam>();
            // Fields: f[1] the name, f[2] and f[3] the position, f[4] the material, f[5] the first
            // snap name. For example, "0,B,1.5,2,3,S1,S2,False:" joins snaps S1 and S2 with
            // material 3.
            string head = "," + bm.name + "," + Place(bm.transform.position) + "," + beam.material + ",";
            if (beam.start.name == "Anchor")
            {
                // For kind 1 the end snap's name comes first, then the anchor's x and y at f[6]
                // and f[7], which Point reads back as the start.
                beams += "1" + head + beam.end.name + "," + Place(beam.start.transform.position);
            }
            else if (beam.end.name == "Anchor")
            {
                beams += "2" + head + beam.start.name + "," + Place(beam.end.transform.position);
            }
            else
            {
                beams += "0" + head + beam.start.name + "," + beam.end.name;
            }
            // isBase is always the last field. bool prints as "True" or "False", which bool.Parse
            // reads back from f[f.Length - 1].
            beams += "," + beam.isBase + ":";
        }
        PlayerPrefs.SetString(Key("snap"), snaps);
        PlayerPrefs.SetString(Key("beam"), beams);
        PlayerPrefs.Save();
        General.WarningSet(1);
    }

    public void LoadGame()
    {
        //Read all of it first: a corrupt save leaves the bridge as it is
        Dictionary<string, Vector3> snaps = new Dictionary<string, Vector3>();
        List<General.Record> saved = new List<General.Record>();
        try
        {
            foreach (string sn in PlayerPrefs.GetString(Key("snap")).Split(':'))
            {
                // The trailing ':' leaves an empty last piece, which is skipped here. A level with
                // no save reads as an empty string, gives nothing to build, and so simply clears
                // the bridge.
                if (sn == string.Empty) continue;
                string[] f = sn.Split(',');
                // Dictionary.Add throws on a repeated snap name, which lands in the catch and
                // shows warning 8.
                snaps.Add(f[0], Point(f, 1));
            }
            foreach (string bm in PlayerPrefs.GetString(Key("beam")).Split(':'))
            {
                if (bm == string.Empty) continue;
                string[] f = bm.Split(',');
                Vector3 begin, end;
                switch (f[0])
                {
                    // A snap name that was not saved throws KeyNotFoundException, which is caught
                    // the same way.
                    case "0": begin = snaps[f[5]]; end = snaps[f[6]]; break;
                    case "1": begin = Point(f, 6); end = snaps[f[5]]; break;
                    case "2": begin = snaps[f[5]]; end = Point(f, 6); break;
                    default: throw new System.FormatException(bm);
                }
                //Kept as the undo keeps a removed beam
                saved.Add(new General.Record(1, null, null, begin, end, int.Parse(f[4]), bool.Parse(f[f.Length - 1])));
            }
        }
        catch (System.Exception)
        {
            General.WarningSet(8);
            return;
        }

        //Clear the bridge, then build the saved one
        foreach (GameObject bm in GameObject.FindGameObjectsWithTag("Beam"))
        {
            // DestroyImmediate removes the object at once, so the snap search below and the beams
            // built afterwards no longer see the old objects, as they would after Destroy, which
            // waits for the end of the frame.
            Object.DestroyImmediate(bm);
        }
        foreach (GameObject sn in GameObject.FindGameObjectsWithTag("Snap"))
        {
            if (sn.name != "Anchor")
            {
                Object.DestroyImmediate(sn);
            }
        }
        General.records.Clear();
        if (Manager.gameType == (int)Types.Classic)
        {
            // Only classic play spends money, so only there does the money go back to the level's
            // start before the beams are rebuilt.
            general.ResetMoney();
        }
        foreach (General.Record r in saved)
        {
            BeamTool.BeamCreator(r.begin, r.end, r.material, r.isSolid);
        }
        General.WarningSet(2);
    }
}
