/*
 * Holds identifiers and a response flag for a building object, with no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class BuildAi : MonoBehaviour
{
    public int Id = 0;
    public int Type = 0;
    public int Category = 0;
    public int Name = 0;
    public int ReBuildId = 0;
    public bool isResponse = false;
}
