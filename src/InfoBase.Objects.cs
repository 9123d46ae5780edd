/*
 * Declares ModelBase, which extends InfoBase with a public, parameterless Request method.
 */
using QF.GraphDesigner;
using QFramework;
using UnityEngine;

public class ModelBase : InfoBase
{
    public void Request()
    {
    }
}
