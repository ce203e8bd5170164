/*
 * DATA item asset extending Item with Type, Storage, Speed, the StorageInGB flag and another view
 * sprite.
 */
using UnityEngine;

[System.Serializable]
[CreateAssetMenu(fileName = "DATA", menuName = "Inventory/Item/DATA")]
public class DATA : Item
{
    public bool StorageInGB;
    public string Type;
    public int Storage;
    public float Speed;
    public Sprite OtherViewSprite;
}
