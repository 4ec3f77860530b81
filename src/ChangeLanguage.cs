/*
 * Language buttons: each one stores a code under the PlayerPrefs key Language, calls
 * GameManager.Instance.Reset and reloads the Init scene. The five methods differ only in the code
 * they store: CN, CT, EN, JP or KR.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class ChangeLanguage : MonoBehaviour
{
    public void ChangeChinese()
    {
        PlayerPrefs.SetString("Language", "CN");
        GameManager.Instance.Reset();
        SceneManager.LoadScene("Init");
    }
    public void ChangeChineseT()
    {
        PlayerPrefs.SetString("Language", "CT");
        GameManager.Instance.Reset();
        SceneManager.LoadScene("Init");
    }
    public void ChangeEnglish()
    {
        PlayerPrefs.SetString("Language", "EN");
        GameManager.Instance.Reset();
        SceneManager.LoadScene("Init");
    }
    public void ChangeJapanese()
    {
        PlayerPrefs.SetString("Language", "JP");
        GameManager.Instance.Reset();
        SceneManager.LoadScene("Init");
    }
    public void ChangeKorean()
    {
        PlayerPrefs.SetString("Language", "KR");
        GameManager.Instance.Reset();
        SceneManager.LoadScene("Init");
    }
}
