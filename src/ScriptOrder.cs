/*
 * Attribute that carries an integer order in its public order field.
 */
using System;
using UnityEngine;

public class ScriptOrder : System.Attribute
{
    public int order;
    public ScriptOrder(int order)
    {
        this.order = order;
    }
}
