/*
 * Picks a random name from a fixed list; Next(Count) yields an index from 0 to Count - 1.
 */
using System;
using System.Collections.Generic;

public static class NameList
{

    private static Random random = new Random();

    private static List<string> humanNames = new List<string>
    {
        "Bob",
        "John",
        "Marcie",
        "Mycah",
        "Ludovic",
        "Gerard"
    };

    public static string GetRandomHumanName()
    {
        return humanNames[random.Next(humanNames.Count)];
    }

}
