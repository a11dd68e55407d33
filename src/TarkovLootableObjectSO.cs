using UnityEngine;

/// <summary>
/// One asset per item. Its runtime fields hold the count and favourite state; the save keys come
/// from lootableItemName.
/// </summary>
[CreateAssetMenu()]
//Scriptable object used to save all my tarkov items etc
public class TarkovLootableObjectSO : ScriptableObject
{
    public string lootableItemName;
    public Sprite lootableItemIcon;
    public int lootableItemsNeeded;

    public bool lootableItemFavorite;
}
