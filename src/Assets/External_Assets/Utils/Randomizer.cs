/*
 * Provides random helpers: in-place shuffles, random picks and insertion, and a per-id cooldown
 * gate. The gate is reached through the lazily created shared instance and keeps one TimeObject
 * per id, holding the Time.time of its last success. SanceInTime reads and updates that
 * TimeObject, and SanceInTimeRemove forgets the id.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Assets.External_Assets.Utils
{
    public class Randomizer
    {
        static Randomizer m_instance;

        public static Randomizer Instance()
        {
            if (m_instance == null)
            {
                m_instance = new Randomizer();
            }
            return m_instance;
        }

        private Dictionary<string, TimeObject> dictonary = new Dictionary<string, TimeObject>();

        /// <summary>
        /// Within maxTime of the last success the result is false. From maxTime up to 2×maxTime it
        /// is true with probability sance, rolled again on each call. From 2×maxTime on it is
        /// always true. Only a true result restarts the timer. Example: maxTime 2, sance 0.3, last
        /// success at 10: a call at 11 gives false, at 12.5 a 30% chance, at 14 true.
        /// </summary>
        public bool SanceInTime(string id, float maxTime, float sance = 1f)
        {
            float lTime = Time.time;
            if (!dictonary.ContainsKey(id))
            {
                var lT = new TimeObject();
                // A new id is backdated just past maxTime, so for maxTime above 0.01 its first
                // call falls in the probability window instead of being blocked.
                lT._time = lTime - maxTime - 0.01f;
                dictonary[id] = lT;
            }

            TimeObject lTimeObject = dictonary[id];

            if (lTime >= lTimeObject._time + maxTime + maxTime)
            {
                lTimeObject._time = lTime;
                return true;
            }
            else
            {
                if (lTime >= lTimeObject._time + maxTime)
                {
                    if (Mathf.Approximately(sance, 1) || sance > UnityEngine.Random.value)
                    {
                        lTimeObject._time = lTime;
                        return true;
                    }
                }
            }

            return false;
        }

        public void SanceInTimeRemove(string id)
        {
            if (dictonary.ContainsKey(id))
            {
                dictonary.Remove(id);
            }
        }


        // Algoritmus Fisher-Yates, priemerna zlozitost O(n)
        public static void ShuffleArray<T>(T[] array)
        {
            int n = array.Length;
            for (int i = 0; i < n; i++)
            {
                // r is in [i, n-1]; Random.value can return 1, which would make r equal n, so it is
                // capped at n-1.
                int r = Mathf.Min(i + (int)(UnityEngine.Random.value * (n - i)), n - 1);
                T t = array[r];
                array[r] = array[i];
                array[i] = t;
            }
        }

        // Algoritmus  Durstenfeld , priemerna zlozitost O(n)
        public static void ShuffleList<T>(List<T> list)
        {
            int n = list.Count;
            for (int i = 0; i < n; i++)
            {
                int r = Mathf.Min(i + (int)(UnityEngine.Random.value * (n - i)), n - 1);
                T t = list[r];
                list[r] = list[i];
                list[i] = t;
            }
        }

        public static void RandomInsertList<T>(List<T> list, T element, int startIndex = 0)
        {
            // Range with int arguments excludes the max, so the raw index is 0..Count−1. After
            // startIndex is added, anything past Count is clamped to Count, which appends.
            // Example: Count 5 and startIndex 3 give 3 or 4 as an inside position, while 5 to 7
            // all append.
            int lRandomIndex = UnityEngine.Random.Range(0, list.Count);
            lRandomIndex += startIndex;

            if (lRandomIndex >= list.Count)
            {
                lRandomIndex = list.Count;
            }

            list.Insert(lRandomIndex, element);
        }

        // GENERICS
        public static T RandomObject<T>(params T[] args)
        {
            var i = UnityEngine.Random.Range(0, args.Length);
            return args[i];
        }

        public static T RandomFromArray<T>(T[] array)
        {
            int lJ = UnityEngine.Random.Range(0, array.Length);
            return array[lJ];
        }
    }

    class TimeObject
    {
        /// <summary>
        /// TimeObject is a class, so changing _time through the reference taken from the dictionary
        /// needs no write back.
        /// </summary>
        public float _time;
    }
}
