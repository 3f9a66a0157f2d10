/*
 * Plain data record holding an id, a level and a start value.
 */
using UnityEngine;

public class ItemDelete
{
    public int id;
    public int level;
    public int start;
}
