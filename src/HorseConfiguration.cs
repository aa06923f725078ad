/*
 * Serializable data describing one horse: identity, braiding steps, hex colour strings and sprite
 * IDs.
 */
using System;
using UnityEngine;
using WelbeVel.Data.Entities;

[Serializable]
public class HorseConfiguration {
    public int ID;
    public string HorseName;

	public BraidingStep[] BraidingStyles;

    /// <summary>
    /// Hex codes without a leading #; HorseFactory parses them through HorseColorFactory.
    /// </summary>
    public string BodyColor;
    public string ManeColor;
    public string MarkingsColor;

    /// <summary>
    /// HorseFactory adds markings, and likewise spots, only when both head and body IDs are
    /// non-empty.
    /// </summary>
    public string MarkingsHeadImageID;
    public string MarkingsBodyImageID;  
    public string SpotsHeadImageID; 
    public string SpotsBodyImageID;
    public string[] ManeImageIDs;
    public string[] BodyImageIDs;

    public string DoorImageID;
    public string MarkingsAtlas;

}

[Serializable]
public class BraidingStep {
    public string StepId;
    public bool IsCompleted;
    public StepInformation[] Informations;
}

[Serializable]
public class StepInformation {
    public string ImageId;
}
