/*
 * Saves each achievement's progress in PlayerPrefs under a key built from its place in the table,
 * so the table order decides which saved value each achievement reads. LoadAchievements builds a
 * fresh array from the table and loads every entry, and the Progress setter writes through on each
 * assignment.
 */
using UnityEngine;

/// <summary>
/// One achievement; its progress is saved in PlayerPrefs.
/// </summary>
public class Achievement
{
    public string Title;
    public string Description;
    /// <summary>
    /// Index 14 gives "Achievement14"; reordering the table hands saved progress to another
    /// achievement.
    /// </summary>
    private readonly string m_Key;
    private int m_Progress;

    public Achievement(int index, string title, string description)
    {
        m_Key = "Achievement" + index;
        Title = title;
        Description = description;
    }

    public int Progress
    {
        get { return m_Progress; }
        set
        {
            // Writes on every set, even when the value is unchanged.
            m_Progress = value;
            PlayerPrefs.SetInt(m_Key, value);
        }
    }

    public void Load()
    {
        // An achievement with no saved key starts at 0.
        m_Progress = PlayerPrefs.GetInt(m_Key, 0);
    }
}

/// <summary>
/// The achievements. The menu awards 14 (every upgrade bought), 25 (every upgrade at level 5),
/// 26, 29 and 30 (one, two and four costumes); the run goals are the game's to award.
/// </summary>
public static class AchievementData
{
    public static Achievement[] Achievements;

    public static void LoadAchievements()
    {
        string[,] list =
        {
            { "First Steps", "Run 500m in one run." },
            { "Jogger", "Run 1,000m in one run." },
            { "Marathon Gran", "Run 2,500m in one run." },
            { "Unstoppable", "Run 5,000m in one run." },
            { "Legend", "Run 10,000m in one run." },
            { "Pocket Money", "Collect 100 coins in one run." },
            { "Pension Day", "Collect 500 coins in one run." },
            { "Coin Hoarder", "Collect 1,000 coins in one run." },
            { "Piggy Bank", "Collect 10,000 coins in total." },
            { "Gran Bank", "Collect 100,000 coins in total." },
            { "Chav Basher", "Bash 10 chavs." },
            { "Chav Smasher", "Bash 100 chavs." },
            { "Chav Destroyer", "Bash 1,000 chavs." },
            { "High Scorer", "Score 100,000 in one run." },
            { "Shopper", "Buy every upgrade once." },
            { "Hopper", "Double jump 10 times." },
            { "Back Again", "Use a resurrection." },
            { "Boosted", "Use a boost." },
            { "Super Boosted", "Use a super boost." },
            { "Magnetic", "Pick up a magnet." },
            { "Slow Motion", "Pick up a time slow." },
            { "Sprinter", "Pick up a sprint." },
            { "Untouchable", "Pick up an invincibility." },
            { "Multiplied", "Reach a 10x multiplier." },
            { "Frequent Runner", "Run 50,000m in total." },
            { "Maxed Out", "Buy every upgrade to level 5." },
            { "Dressed Up", "Unlock a costume." },
            { "Corner Cutter", "Take 100 corners." },
            { "Globetrotter", "Run 100,000m in total." },
            { "Wardrobe", "Unlock two costumes." },
            { "Fashionista", "Unlock four costumes." }
        };
        // One achievement per table row, 31 here, indexed 0 to 30; these are the numbers the class
        // summary uses, such as 14 for "Shopper".
        Achievements = new Achievement[list.GetLength(0)];
        for (int i = 0; i < Achievements.Length; i++)
        {
            // Loading straight after construction makes Progress show the saved value; a second
            // call replaces every object.
            Achievements[i] = new Achievement(i, list[i, 0], list[i, 1]);
            Achievements[i].Load();
        }
    }
}
