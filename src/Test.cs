/*
 * Links sprites to achievements by name when the scene starts. It then prints the id of the first
 * achievement that still has no sprite and stops, so later achievements without a sprite are not
 * reported.
 */
using UnityEngine;
using UnityEngine.UI;

public class Test : MonoBehaviour
{
    public ItemGrounp itemGrounp;
    public AchievementGrounp achievementGrounp;

    public Sprite[] sprites;

    private void Start()
    {
        Init();
    }

    public void Init()
    {
        foreach (AchievementData data in achievementGrounp.achievementGrounps)
        {
            foreach (Sprite sprite in sprites)
            {
                // This is a substring match, so id 1 also matches a sprite named "12". When
                // several sprites match, the last one in the array overwrites the earlier ones.
                if (sprite.name.Contains(data.id.ToString()))
                {
                    data.sprite = sprite;
                }
            }
        }

        foreach (AchievementData achievement in achievementGrounp.achievementGrounps)
        {
            if (achievement.sprite == null)
            {
                print("图片为空,id为"+achievement.id);
                return;
            }
        }
    }
}
