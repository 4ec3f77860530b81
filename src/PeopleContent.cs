/*
 * Refreshes every PeopleIcon it holds so each one shows the current gallery page.
 */
using UnityEngine;

public class PeopleContent : MonoBehaviour
{
    public PeopleIcon[] peopleIcons;

    public void ChanggeIcon()
    {
        foreach(PeopleIcon p in peopleIcons)
        {
            p.ChangePeople();
        }
    }
}
