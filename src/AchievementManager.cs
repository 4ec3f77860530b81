/*
 * Holds achievement data and unlock state for the whole game as a singleton. Init, run from Awake,
 * takes the first achievement group and computes the page count at twelve per page. It then builds
 * the unlocked list from PlayerPrefs, where an achievement counts as unlocked when a key with its
 * name exists. A count stored under GetAchievementNum is compared with the live count to raise
 * isHaveNew, which ChangeHaveNew clears. Lookups by number index the group 1-based, while lookups
 * by id search the entries' id field.
 */
using System.Collections.Generic;
using UnityEngine;

public class AchievementManager : Singleton<AchievementManager>
{
    public AchievementAll achievement;
    [HideInInspector]
    public List<string> haveAhieventment = new List<string>();
    [HideInInspector]
    public AchievementGrounp _AchievementGrounp;
    public int currentPage;
    public int maxPage;
    public int achievementNum;
    public int achievementNumAll;
    //是肯有新的成就没有看
    public bool isHaveNew;
    /// <summary>
    /// Maps each level from 1 to 24 to the ids of achievements with that level; filled by
    /// UpdateAchievementCount.
    /// </summary>
    public Dictionary<int,List<int>> achievementCount = new Dictionary<int, List<int>>();

    /// <summary>
    /// Unlocked count the player last acknowledged, persisted under GetAchievementNum.
    /// </summary>
    int getAchievementNum;

    protected override void Awake()
    {
        base.Awake();
        Init();
    }
    public void Init()
    {
        _AchievementGrounp = achievement.achievement[0];
        currentPage = 1;
        getAchievementNum =  PlayerPrefs.GetInt("GetAchievementNum",0);
        // Rounds up, e.g. 30 entries give 30 / 12 + 1 = 3 pages, while 24 entries give exactly 2.
        if(_AchievementGrounp.achievementGrounps.Length%12 > 0)
        {
            maxPage =  _AchievementGrounp.achievementGrounps.Length/12 + 1;
        }
        else
        {
            maxPage =  _AchievementGrounp.achievementGrounps.Length/12;
        }
        achievementNumAll = _AchievementGrounp.achievementGrounps.Length;
        UpdateDta();
        UpdateAchievementCount();
    }
    /// <summary>
    /// 更新成就数量
    /// </summary>
    public void UpdateDta()
    {
        haveAhieventment.Clear();
        achievementNum = 0;
       foreach (var item in _AchievementGrounp.achievementGrounps)
       {
            if(PlayerPrefs.HasKey(item.achievementName))
           {
               haveAhieventment.Add(item.achievementName);
               achievementNum++;
           }
       }
       // The flag is raised only here, and any difference counts, so a count lower than the stored
       // one raises it too.
       if(getAchievementNum != achievementNum && !isHaveNew)
       {
           isHaveNew = true;
       }
    }
    public void ChangeHaveNew()
    {
        getAchievementNum = achievementNum;
        PlayerPrefs.SetInt("GetAchievementNum",getAchievementNum);  
        isHaveNew = false;
    }
    /// <summary>
    /// 是否含有某个成就
    /// </summary>
    public bool ContainsAchievement(string name)
    {
        foreach (var item in haveAhieventment)
        {
            if(item == name)
            {
                return true;
            }
        }
        // On a miss the list is rebuilt from PlayerPrefs, but this call still returns false; only
        // a later call sees the refreshed list.
        UpdateDta();
           return false;
    }
    public bool ContainsAchievement(int id)
    {
        
        foreach (var item in haveAhieventment)
        {
            if(item == GetAchievementNameById(id))
            {
                return true;
            }
        }
        UpdateDta();
           return false;
    }

    public Sprite GetSpAchievement(int num)
    {
        // num is 1-based and reads group 0 directly, which Init also assigns to
        // _AchievementGrounp; a num of 0 or one past the length throws.
        return achievement.achievement[0].achievementGrounps[num-1].sprite;
    }
    public string GetAchievementName(int num)
    {
        return _AchievementGrounp.achievementGrounps[num-1].achievementName;
    }
    public string GetAchievementNameById(int id)
    {
        for (int i = 0; i < _AchievementGrounp.achievementGrounps.Length; i++)
        {
            if(_AchievementGrounp.achievementGrounps[i].id == id)
            {
                return _AchievementGrounp.achievementGrounps[i].achievementName;
            }
        }
        // Null when no entry has the id; ContainsAchievement(int) then compares every unlocked
        // name against null.
        return null;
    }
    public void UpdateAchievementCount()
    {
        achievementCount.Clear();
        // Only levels 1 to 24 get keys, so entries with any other level are left out; every key is
        // added even when its list is empty.
        for (int i = 1; i < 25; i++)
        {
            List<int> idList = new List<int>();
            for (int j = 0; j < _AchievementGrounp.achievementGrounps.Length; j++)
            {
                if(_AchievementGrounp.achievementGrounps[j].level == i)
                {
                     idList.Add(_AchievementGrounp.achievementGrounps[j].id);
                }
            }
            achievementCount.Add(i,idList);
        }
    }
    public Sprite GetSpAchievementByName(string achievementName)
    {   
        for (int i = 0; i < _AchievementGrounp.achievementGrounps.Length; i++)
        {
            if(_AchievementGrounp.achievementGrounps[i].achievementName.Equals(achievementName))
            {
                return _AchievementGrounp.achievementGrounps[i].sprite;
            }
        }
        // Null when no entry has that name.
        return null;
    }
}
