/*
 * Drives DataManager from the command line: it resets the game state, adds one character slot and
 * prints its name before and after renaming it, then handles every argument in turn, printing
 * either the running points and owned parts or the parsed colour channels, and ends by freeing
 * memory.
 */
using System;
using UnityEngine;

// Plays the part of the game's scripts: each whole number argument is a stage cleared, anything else a hex colour.
public static class Program
{
    public static void Main(string[] args)
    {
        DataManager.Initialize();
        // Slot 0 exists only because of this call; Initialize leaves the slot list empty, so
        // Get_CharacterName(0) depends on it.
        DataManager.Add_Basic_CustomCharacterSlot();
        Console.WriteLine("slot 0: " + DataManager.Get_CharacterName(0));
        DataManager.Set_Name_Misa();
        Console.WriteLine("slot 0: " + DataManager.Get_CharacterName(0));

        foreach (string arg in args)
        {
            int ClearNum;
            if (int.TryParse(arg, out ClearNum))
            {
                DataManager.Req_Give_Stage_Bonus(ClearNum);
                Console.WriteLine("stage " + ClearNum + ": " + DataManager.m_nPointTotal + " points, " + DataManager.m_lstPurchasedPart.Count + " parts owned");
            }
            else
            {
                Color Col = DataManager.hexToColor(arg);
                Console.WriteLine(arg + ": r=" + Col.r + " g=" + Col.g + " b=" + Col.b + " a=" + Col.a);
            }
        }

        DataManager.Clear_Memory();
    }
}
