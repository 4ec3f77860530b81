/*
 * Keeps one of five PeopleDataGrounp assets as the current group, resets paging for it and lists
 * which of its sprites are marked as owned. Start and every group change run ChangePage and then
 * UpdateData, so maxPage and haveId always follow the current group.
 */
using System.Collections.Generic;
using UnityEngine;

public class PeoPleManager : Singleton<PeoPleManager>
{
    public PeopleDataGrounp m_PeopleDataGrounp;
    [SerializeField]
    private PeopleDataGrounp NanZhu;
    [SerializeField]
    private PeopleDataGrounp NvZhu;
    [SerializeField]
    private PeopleDataGrounp NanEr;
    [SerializeField]
    private PeopleDataGrounp NvEr;
    [SerializeField]
    private PeopleDataGrounp Npc;

    public int currentPage = 1;
    public int maxPage;

    public List<int> haveId;
    private void Start()
    {
        m_PeopleDataGrounp = NanZhu;
        ChangePage();
        UpdateData();
    }

    /// <summary>
    /// Any enum value not matched below falls back to NanZhu, the same group Start picks.
    /// </summary>
    public void ChangePeopleDataGrounp(PeopleType people)
    {
        switch (people)
        {
            case PeopleType.NanZhu:
                m_PeopleDataGrounp = NanZhu;
                break;
            case PeopleType.NvZhu:
                m_PeopleDataGrounp = NvZhu;
                break;
            case PeopleType.NanEr:
                m_PeopleDataGrounp = NanEr;
                break;
            case PeopleType.NvEr:
                m_PeopleDataGrounp = NvEr;
                break;
            case PeopleType.NPC:
                m_PeopleDataGrounp = Npc;
                break;
            default:
                m_PeopleDataGrounp = NanZhu;
                break;
        }
        ChangePage();
        UpdateData();

    }
    /// <summary>
    /// One person per page: a group of 5 gives pages 1 to 5, and an empty group gives maxPage 0.
    /// </summary>
    public void ChangePage()
    {
        currentPage = 1;

        maxPage = m_PeopleDataGrounp.peoplesList.Count;
    }
    /// <summary>
    /// Rebuilds haveId from scratch, counting a sprite as owned when its name exists as a
    /// PlayerPrefs key, which ShowPeoPle writes. The ids stored are sprite instance ids.
    /// </summary>
    public void UpdateData()
    {
        print(m_PeopleDataGrounp.peoplesList.Count);
        haveId.Clear();
        for (int i = 0; i < m_PeopleDataGrounp.peoplesList.Count; i++)
        {
            if (PlayerPrefs.HasKey(m_PeopleDataGrounp.peoplesList[i].sprite.name))
            {
                haveId.Add(m_PeopleDataGrounp.peoplesList[i].sprite.GetInstanceID());
            }
        }
    }

    public bool Contain(int id)
    {
        return haveId.Contains(id);
    }

    /// <summary>
    /// Takes a 1-based page number, not an instance id: id 1 reads index 0, and 0 or anything above
    /// the count throws ArgumentOutOfRangeException.
    /// </summary>
    public Sprite GetSprite(int id)
    {
        return m_PeopleDataGrounp.peoplesList[id-1].sprite;
    }
}
