using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;

public class ScrollableListAllItemsPage : MonoBehaviour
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
    [SerializeField] private TextMeshProUGUI searchTextField;

    /// <summary>
    /// Sorted by the asset name, not lootableItemName, so the display order follows the asset
    /// names.
    /// </summary>
    private void Awake()
    {
        //combine all the lists together, order them by name and turn the result into a list

        List<TarkovLootableObjectSO> combinedAllItemsList = lootItemsList.Concat(headwearItemsList).Concat(provisionsItemsList).Concat(eyewearItemsList).Concat(facewearItemsList).Concat(barterItemsList).OrderBy(o => o.name).ToList();
        //use this combined list to generate all the items

        GenerateAllListItems(combinedAllItemsList);
    }

    //makes one copy of the template prefab under the parent transform for every item in the combined list and gives each copy its tarkovObject
    private void GenerateAllListItems(List<TarkovLootableObjectSO> allItemsList)
    {
        foreach (TarkovLootableObjectSO item in allItemsList)
        {
            // The template may be inactive in the scene, so each copy is switched on; the row's
            // Start then runs with the item assigned here.
            Transform listItemTemplateTransform = Instantiate(listItemTemplate, listItemTemplateParent).transform;
            listItemTemplateTransform.gameObject.SetActive(true);


            ListItemTemplateGenerateList listItemTemplateScript = listItemTemplateTransform.GetComponent<ListItemTemplateGenerateList>();
            listItemTemplateScript.tarkovLootableObjectSO = item;

        }
    }
}
