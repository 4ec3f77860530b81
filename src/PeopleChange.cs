/*
 * Rebuilds the five people groups from the sprites array on Start. Each sprite is sorted by a
 * substring of its name and wrapped in a new PeopleData that keeps the name and the sprite.
 */
using UnityEngine;

public class PeopleChange : MonoBehaviour {

    public PeopleDataGrounp NanZhu;
    public PeopleDataGrounp NvZhu;
    public PeopleDataGrounp NanEr;
    public PeopleDataGrounp NvEr;
    public PeopleDataGrounp Npc;

    public Sprite[] sprites;
    private void Start()
    {
        FenZu();
    }
    void FenZu()
    {
        // Clearing first means each run leaves exactly the contents of the sprites array, with
        // duplicates repeated, instead of appending to earlier entries.
        NanZhu.peoplesList.Clear();
        NvZhu.peoplesList.Clear();
        NanEr.peoplesList.Clear();
        NvEr.peoplesList.Clear();
        Npc.peoplesList.Clear();
        foreach (var item in sprites)
        {
            // The checks run in this order and the first match wins, so a name containing both 男主
            // and 女二 lands in NanZhu; names that match none of them go to Npc.
            if (item.name.Contains("男主"))
            {
                PeopleData data =new PeopleData();
                data.name = item.name;
                data.sprite = item;
                NanZhu.peoplesList.Add(data);
            }
            else if (item.name.Contains("女主"))
            {
                PeopleData data = new PeopleData();
                data.name = item.name;
                data.sprite = item;
                NvZhu.peoplesList.Add(data);
            }
            else if (item.name.Contains("女二"))
            {
                PeopleData data = new PeopleData();
                data.name = item.name;
                data.sprite = item;
                NvEr.peoplesList.Add(data);
            }
            else if (item.name.Contains("男二"))
            {
                PeopleData data = new PeopleData();
                data.name = item.name;
                data.sprite = item;
                NanEr.peoplesList.Add(data);
            }
            else
            {
                PeopleData data = new PeopleData();
                data.name = item.name;
                data.sprite = item;
                Npc.peoplesList.Add(data);
            }
        }
    }
}
