/*
 * Holds static race-scoring state: scores per car name, a list of rank items, kill and death
 * counters and a game-over flag. addScoreNumber and setScoreNumber write a total to the dictionary
 * and then copy it into the matching rank item through setCarScore. setAllCar prepares the rank
 * list for a new set of cars, and getPlayerRank sorts that list and counts distinct scores down to
 * the player. reset clears counters and scores but leaves the rank list for setAllCar to
 * overwrite.
 */
using System.Collections.Generic;
public class GameData
{
    private static int KillCount = 0;
    private static int DeadCount = 0;
    private static Dictionary<string, int> sAllScore;
    /// <summary>
    /// 玩家的排名
    /// </summary>
    private static int playerRank = 1;
    private static List<RankItem> sRankItems;
    public static bool GameOver = false;

    public static void reset()
    {
        KillCount = 0;
        DeadCount = 0;
        initScore();
        GameOver = false;
        if (sAllScore != null)
        {
            sAllScore.Clear();
        }
    }


    private static void initScore()
    {
        if (sAllScore == null)
        {
            sAllScore = new Dictionary<string, int>();
        }
    }
    private static void initRank()
    {
        if (sRankItems == null)
        {
            sRankItems = new List<RankItem>();
        }
    }
    /// <summary>
    /// 当拿到本局游戏中的所有player信息时再进行赋值
    /// </summary>
    /// <param name="carNames"></param>
    public static void setAllCar(List<string> carNames)
    {
        initRank();
        // Entries beyond the new carNames count keep int.MinValue, which sets them apart from
        // reused entries, which get 0 below.
        foreach (RankItem item in sRankItems)//先将原有的剔除。防止残留
        {
            item.score = int.MinValue;
        }
        // Entry i is reused when it exists, so the list order matches carNames.
        for (int i = 0, max = carNames.Count; i < max; i++)
        {
            string name = carNames[i];
            if (sRankItems.Count < i + 1)
            {
                RankItem item = new RankItem();
                item.name = name;
                item.score = 0;
                sRankItems.Add(item);
            }
            else
            {
                RankItem item = sRankItems[i];
                item.name = name;
                item.score = 0;
            }
            if (name != CarInfos.getPlayerDriverName())
            {
                //将玩家的名次设计的靠前一些，因为游戏开始时其他的car的速度都比玩家的岁快些
                if (GlobalManager.GetGuideFirstGameState())
                {
                    addScoreNumber(name, -1);

                }
                else {//正常的场景下排名排称这种样子
                    // This adds to any dictionary score still there. Example: in a normal game on
                    // a cleared dictionary, names A, player, C give A 1 and C 3.
                    addScoreNumber(name, i + 1);
                }
            }
        }
    }

    /// <summary>
    /// Linear search by name; the first match wins, and an unknown name is appended.
    /// </summary>
    private static void setCarScore(string name, int score)
    {
        initRank();
        RankItem item = null;
        foreach (RankItem rankItem in sRankItems)
        {
            if (rankItem.name == name)
            {
                item = rankItem;
                break;
            }
        }
        if (item == null)
        {
            item = new RankItem();
            item.name = name;
            sRankItems.Add(item);
            item.score = score;
        }
        else
        {
            item.score = score;
        }
    }
    /// <summary>
    /// 先进行分数的排序再获取玩家的排名
    /// </summary>
    public static int getPlayerRank()
    {
        // Order comes from RankItem's own comparison, reversed; the walk below treats the first
        // item as rank 1.
        sRankItems.Sort();
        sRankItems.Reverse();
        string playerName = CarInfos.getPlayerDriverName();
        int currentRank = 0;
        // This starts at int.MaxValue so the first item always counts as a new rank.
        int previousScore = int.MaxValue;
        foreach (RankItem rankItem in sRankItems)
        {
            int score = rankItem.score;
            // Equal scores share a rank, so scores 10, 10, 7 give ranks 1, 1, 2. A player absent
            // from the list gets the count of distinct scores.
            if (score != previousScore)
            {
                currentRank++;
            }
            previousScore = score;
            if (playerName == rankItem.name)
            {
                break;
            }
        }
        playerRank = currentRank;
        return playerRank;
    }
    public static int addScoreNumber(string carName, int increment)
    {
        initScore();
        // A new name starts at the increment itself, as if from 0.
        if (!sAllScore.ContainsKey(carName))
        {
            sAllScore.Add(carName, increment);
        }
        else
        {
            sAllScore[carName] += increment;
        }

        int score = sAllScore[carName];
        setCarScore(carName, score);
        return score;
    }
    public static void setScoreNumber(string carName, int value)
    {
        initScore();
        if (!sAllScore.ContainsKey(carName))
        {
            sAllScore.Add(carName, value);
        }
        else
        {
            sAllScore[carName] = value;
        }
        setCarScore(carName, value);
    }
    public static int getScoreNumber(string carName)
    {
        initScore();
        // An unknown name gets a stored 0 entry here, but no rank item.
        if (!sAllScore.ContainsKey(carName))
        {
            sAllScore.Add(carName, 0);
        }
        return sAllScore[carName];
    }
    /// <summary>
    /// Returns the live dictionary, so a caller's edits change the stored scores.
    /// </summary>
    public static Dictionary<string, int> getAllScoreNumber()
    {
        initScore();
        return sAllScore;
    }
    public static int addKillCount()
    {
        // Returns the count after adding one, so the first call gives 1.
        return ++KillCount;
    }
    public static int getKillCount()
    {
        return KillCount;
    }
    public static int addDeadCount()
    {
        return ++DeadCount;
    }
    public static int getDeadCount()
    {
        return DeadCount;
    }
}
