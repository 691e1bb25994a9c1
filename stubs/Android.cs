/*
 * Stand-in for the hosting Android activity, which is not rebuilt here: its ads, purchases and
 * sharing. UnityPlayer's currentActivity logs and records each call it is asked to make; it
 * answers unpaid: it never reports a purchase, an unlock or a reward and writes no PlayerPrefs key.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        /// <summary>Not Unity API: the stand-in's record of the activity's calls, oldest first.</summary>
        public static readonly List<string> calls = new List<string>();

        public void Call(string methodName, params object[] args)
        {
            string call = (methodName + " " + string.Join(" ", args)).Trim();
            calls.Add(call);
            Debug.Log("activity: " + call);
        }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }

        public FieldType GetStatic<FieldType>(string fieldName) where FieldType : AndroidJavaObject, new()
        {
            return new FieldType();
        }
    }
}
