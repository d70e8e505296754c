/*
 * Serializable shapes for a JSON card list of id and pic entries.
 */
using UnityEngine;

[System.Serializable]
public class CardJsonInfo 
{
    public data[] data;

    public int pic;
}

[System.Serializable]
public class data
{
    public string id;

    public int pic;
}
