/*
 * Serializable set of horizontal, vertical and swing force values.
 */
using UnityEngine;
[System.Serializable]
 public class PlayerDetails
 {
     public  float xforce;
     public float yforce;
     public float swingforce;
 }
