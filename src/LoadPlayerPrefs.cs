using System.Collections.Generic;
using TMPro;
using UnityEngine;

/// <summary>
/// Fills the items before any list page builds, so the lootables page can filter by saved count and
/// favourite state.
/// </summary>
public class LoadPlayerPrefs : MonoBehaviour
{
    //On awake, loads the saved count and favorite state for every lootable item SO. The count is saved under the item name plus "CurrentCount" (for example "TheCarpetCurrentCount"), the favorite under the item name plus "Favorite"
    [SerializeField] public List<TarkovLootableObjectSO> allTarkovItems;
    private void Awake()
    {
        LoadPreferencesForAllItems();
    }

    private void LoadPreferencesForAllItems()
    {
        foreach (var item in allTarkovItems)
        {
            string countKey = item.lootableItemName + "CurrentCount";
            item.lootableItemsNeeded = PlayerPrefs.GetInt(countKey);
            // A missing key reads as 0, so items never saved load as not favourite with zero
            // needed.
            if (PlayerPrefs.GetInt(item.lootableItemName + "Favorite") == 0)
            {
                item.lootableItemFavorite = false;
            } else
            {
                item.lootableItemFavorite = true;
            }
        }
    }

    private void LoadPreferenceForOne(TarkovLootableObjectSO tarkovLootableObjectSO)
    {
        //loads the saved count and favorite state for a single item
        string countKey = tarkovLootableObjectSO.lootableItemName + "CurrentCount"; 
        tarkovLootableObjectSO.lootableItemsNeeded = PlayerPrefs.GetInt(countKey);
        if (PlayerPrefs.GetInt(tarkovLootableObjectSO.lootableItemName + "Favorite") == 0)
        {
            tarkovLootableObjectSO.lootableItemFavorite = false;
        } else
        {
            tarkovLootableObjectSO.lootableItemFavorite = true;
        }
    }
}
