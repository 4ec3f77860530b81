/*
 * Runs work handed over from the Java side's threads on the game's main thread, in the next Update
 * of one component that the class creates at start and keeps across scenes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AndroidSDKUtility
{
    public class UnityDispatcher : MonoBehaviour
    {
        private static readonly Queue<Action> tasks = new Queue<Action>();

        [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
        static void Init()
        {
            var obj = new GameObject("UnityDispatcher");
            obj.AddComponent<UnityDispatcher>();
            DontDestroyOnLoad(obj);
        }

        public static void PostTask(Action task)
        {
            lock (tasks)
            {
                tasks.Enqueue(task);
            }
        }

        void Update()
        {
            while (true)
            {
                Action task;
                lock (tasks)
                {
                    if (tasks.Count == 0)
                    {
                        return;
                    }
                    task = tasks.Dequeue();
                }
                task();
            }
        }
    }
}
