using UnityEngine;

//Achievements, read from the progress that General.Winning saves
public class Achievement
{
    //Rookie: the first 5 levels
    public static bool Achievement0()
    {
        return AllLevels(5, "star", 1);
    }

    //Challenger: the first 15 levels
    public static bool Achievement1()
    {
        return AllLevels(15, "star", 1);
    }

    //Finisher: all 25 classic levels
    public static bool Achievement2()
    {
        return AllLevels(25, "star", 1);
    }

    //Hardcore: all 30 levels
    public static bool Achievement3()
    {
        return AllLevels(30, "star", 1);
    }

    //No rope: all levels without rope or wire
    public static bool Achievement4()
    {
        return AllLevels(30, "Ropeless", 1);
    }

    //Collector: all levels with 2 stars or more
    public static bool Achievement5()
    {
        return AllLevels(30, "star", 2);
    }

    //Obsessive: all levels with 3 stars
    public static bool Achievement6()
    {
        return AllLevels(30, "star", 3);
    }

    //Levels 1 to last all have at least the least value under the key ("<level>star" or "Ropeless<level>")
    private static bool AllLevels(int last, string key, int least)
    {
        for (int i = 1; i <= last; i++)
        {
            string theKey = (key == "star") ? i + key : key + i;
            if (PlayerPrefs.GetInt(theKey, 0) < least)
            {
                return false;
            }
        }
        return true;
    }

    //Returns the first achievement that is newly earned, and remembers it; -1 when there is none
    public int checkAchievement()
    {
        bool[] earned = { Achievement0(), Achievement1(), Achievement2(), Achievement3(), Achievement4(), Achievement5(), Achievement6() };
        for (int i = 0; i < earned.Length; i++)
        {
            if (earned[i] && PlayerPrefs.GetInt("achievement" + i, 0) == 0)
            {
                PlayerPrefs.SetInt("achievement" + i, 1);
                return i;
            }
        }
        return -1;
    }
}
