/*
 * Turns a string into another of the same length by shifting every character up one code unit, and
 * back by shifting down one.
 */
using System;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.util
{
    class Encryption
    {
        public static string encrypt(string input)
        {
            char[] chars = new char[input.Count()];
            for(int i=0; i<input.Count(); i++)
            {
                char c = input.ElementAt(i);
                c++;
                chars[i] = c;
            }
            return new string(chars);
        }

        public static string decrypt(string input)
        {
            char[] chars = new char[input.Count()];
            for (int i = 0; i < input.Count(); i++)
            {
                char c = input.ElementAt(i);
                c--;
                chars[i] = c;
            }
            return new string(chars);
        }

    }
}
