/*
 * Pairs one colour with one prefab, editable in the inspector.
 */
using UnityEngine;

[System.Serializable]
public class ColortoPrefab
{
    public Color color;
    public GameObject prefab;
}
