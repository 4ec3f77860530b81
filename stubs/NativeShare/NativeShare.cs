/*
 * Stand-in for the NativeShare plug-in: the device's share sheet is not to be had, so the shared
 * text is recorded and logged.
 */
using UnityEngine;

public class NativeShare : MonoBehaviour
{
    public void Share(string body, string filePath, string url, string subject)
    {
        Engine.Report("Share " + body);
    }
}
