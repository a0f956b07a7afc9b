/*
 * A component that only stores an integer ID for other code to read.
 */
using UnityEngine;

public class idproduct : MonoBehaviour
{
    public int ID;
}
