/*
 * Builds the lootables page list: joins the six item lists, sorts them by asset name, then makes
 * one template row for each item whose needed count is above zero, with favorites first. The
 * filter reads lootableItemsNeeded and lootableItemFavorite on each SO, so those fields must
 * already be filled before this Start runs.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ScrollableListLootablesPage : MonoBehaviour
{
    [SerializeField] private GameObject listItemTemplate;
    [SerializeField] private Transform scrollableList;
    [SerializeField] private List<TarkovLootableObjectSO> lootItemsList;
    [SerializeField] private List<TarkovLootableObjectSO> headwearItemsList;
    [SerializeField] private List<TarkovLootableObjectSO> provisionsItemsList;
    [SerializeField] private List<TarkovLootableObjectSO> eyewearItemsList;
    [SerializeField] private List<TarkovLootableObjectSO> facewearItemsList;
    [SerializeField] private List<TarkovLootableObjectSO> barterItemsList;
    [SerializeField] private Transform listItemTemplateParent;

    private void Start()
    {
        //same as on the all items page: joins all the lists, orders them by name and turns the result into a list
        List<TarkovLootableObjectSO> combinedAllItemsList = lootItemsList.Concat(headwearItemsList).Concat(provisionsItemsList).Concat(eyewearItemsList).Concat(facewearItemsList).Concat(barterItemsList).OrderBy(o => o.name).ToList();
        //generate but called from here instead after everything is initialized
        GenerateAllListItems(combinedAllItemsList);
    }

    private void GenerateAllListItems(List<TarkovLootableObjectSO> allItemsList)
    {
        //shows the items that are still needed, favorites first, then the rest
        foreach (TarkovLootableObjectSO item in allItemsList)
        {
            // First pass takes favorites that are still needed, and items at zero are left off the
            // page entirely.
            if (item.lootableItemFavorite && item.lootableItemsNeeded > 0)
            {
                Transform listItemTemplateTransform = Instantiate(listItemTemplate, listItemTemplateParent).transform;
                listItemTemplateTransform.gameObject.SetActive(true);


                // The SO is assigned right after Instantiate, before that row's own Start reads it
                // to show the name, icon and saved count.
                ListItemTemplateGenerateList listItemTemplateScript = listItemTemplateTransform.GetComponent<ListItemTemplateGenerateList>();
                listItemTemplateScript.tarkovLootableObjectSO = item;
            }
        }

       // Second pass takes the non-favorites that are still needed, so they come after every
       // favorite and keep name order within each group. Example: favorite Bolts and plain Axe,
       // both needed, are listed as Bolts then Axe.
       foreach (TarkovLootableObjectSO item in allItemsList)
        {
            if (!item.lootableItemFavorite && item.lootableItemsNeeded > 0)
            {
                Transform listItemTemplateTransform = Instantiate(listItemTemplate, listItemTemplateParent).transform;
                listItemTemplateTransform.gameObject.SetActive(true);


                ListItemTemplateGenerateList listItemTemplateScript = listItemTemplateTransform.GetComponent<ListItemTemplateGenerateList>();
                listItemTemplateScript.tarkovLootableObjectSO = item;

            }
        }




    }
}
