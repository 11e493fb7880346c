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
        return kind + level + ((Manager.gameType == 1) ? "sandbox" : string.Empty);
    }

    private static string Number(float f)
    {
        return f.ToString(CultureInfo.InvariantCulture);
    }

    public void SaveGame()
    {
        string snaps = string.Empty;
        string beams = string.Empty;
        foreach (GameObject sn in GameObject.FindGameObjectsWithTag("Snap"))
        {
            if (sn.name != "Anchor")
            {
                snaps += sn.name + "," + Number(sn.transform.position.x) + "," + Number(sn.transform.position.y) + ":";
            }
        }
        foreach (GameObject bm in GameObject.FindGameObjectsWithTag("Beam"))
        {
            Beam beam = bm.GetComponent<Beam>();
            string head = "," + bm.name + "," + Number(bm.transform.position.x) + "," + Number(bm.transform.position.y) + "," + beam.material + ",";
            if (beam.start.name == "Anchor")
            {
                beams += "1" + head + beam.end.name + "," + Number(beam.start.transform.position.x) + "," + Number(beam.start.transform.position.y);
            }
            else if (beam.end.name == "Anchor")
            {
                beams += "2" + head + beam.start.name + "," + Number(beam.end.transform.position.x) + "," + Number(beam.end.transform.position.y);
            }
            else
            {
                beams += "0" + head + beam.start.name + "," + beam.end.name;
            }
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
        List<Vector3[]> ends = new List<Vector3[]>();
        List<int> materials = new List<int>();
        List<bool> solids = new List<bool>();
        try
        {
            foreach (string sn in PlayerPrefs.GetString(Key("snap")).Split(':'))
            {
                if (sn == string.Empty) continue;
                string[] f = sn.Split(',');
                snaps.Add(f[0], new Vector3(float.Parse(f[1], CultureInfo.InvariantCulture), float.Parse(f[2], CultureInfo.InvariantCulture), 0));
            }
            foreach (string bm in PlayerPrefs.GetString(Key("beam")).Split(':'))
            {
                if (bm == string.Empty) continue;
                string[] f = bm.Split(',');
                Vector3 anchor = Vector3.zero;
                if (f[0] != "0")
                {
                    anchor = new Vector3(float.Parse(f[6], CultureInfo.InvariantCulture), float.Parse(f[7], CultureInfo.InvariantCulture), 0);
                }
                switch (f[0])
                {
                    case "0": ends.Add(new Vector3[] { snaps[f[5]], snaps[f[6]] }); break;
                    case "1": ends.Add(new Vector3[] { anchor, snaps[f[5]] }); break;
                    case "2": ends.Add(new Vector3[] { snaps[f[5]], anchor }); break;
                    default: throw new System.FormatException(bm);
                }
                materials.Add(int.Parse(f[4]));
                solids.Add(bool.Parse(f[f.Length - 1]));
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
        if (Manager.gameType == 0)
        {
            general.ResetMoney();
        }
        for (int i = 0; i < ends.Count; i++)
        {
            BeamTool.BeamCreator(ends[i][0], ends[i][1], materials[i], solids[i]);
        }
        General.WarningSet(2);
    }
}
