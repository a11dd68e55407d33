using UnityEngine;
using TMPro;
using UnityEngine.UI;


/// <summary>
/// Copy of the row behaviour with the same save keys, so a count changed through either copy ends
/// up in the same stored value.
/// </summary>
public class ListItemTemplateSearchGenerateList : MonoBehaviour
{
    public static ListItemTemplateSearchGenerateList Instance { get; private set; }
    [SerializeField] private GameObject listItemTemplate;
    [SerializeField] private Image listItemSprite;
    [SerializeField] private TextMeshProUGUI listItemNameText;
    [SerializeField] private Button subtractCountButton;
    [SerializeField] private Button addCountButton;
    [SerializeField] private TextMeshProUGUI currentCountText;
    [SerializeField] public TarkovLootableObjectSO tarkovLootableObjectSO;
    [SerializeField] public Button starFavoriteImageButton;
    [SerializeField] public Image starFavoriteImageHolder;
    [SerializeField] public Sprite starFavoriteImageBlack;
    [SerializeField] public Sprite starFavoriteImageGold;

    public int currentCount = 0;
    


    private void Awake()
    {
        //set the currentcount to subtract the starting amount by one and then updating the visual counting text object from current count
        subtractCountButton.onClick.AddListener(() =>
        {
            SubtractCount();
            UpdateCurrentCountVisual();
            // Copied back even when the count hit a bound, so the item matches the number on
            // screen.
            tarkovLootableObjectSO.lootableItemsNeeded = currentCount;
        });
        //set the currentcount to add one to the starting amount and then updating the visual counting text object from current count
        addCountButton.onClick.AddListener(() =>
        {
            AddCount();
            UpdateCurrentCountVisual();
            tarkovLootableObjectSO.lootableItemsNeeded = currentCount;
        });
        //when the item star is clicked, toggle the favorite, update the star and save it
        starFavoriteImageButton.onClick.AddListener(() =>
        {
            ItemStarred();
            ChangeStarColour();
            SaveLootableFavorite();
        });
    }

    private void Start()
    {
        //when the item is instantiated, sets the name and icon from the itemSO, adds the saved count, stores it on the itemSO, updates the count text & sets the star depending on favorite or not
        SetDefaults();
        // A missing key reads as 0, so a new item starts at zero.
        currentCount += GetLootablesAmountFromSave();
        tarkovLootableObjectSO.lootableItemsNeeded = currentCount;
        UpdateCurrentCountVisual();
        // The result is discarded; the star follows the flag on the item.
        GetLootablesFavoriteFromSave();
        SetFavorite(tarkovLootableObjectSO);

    }

    private void UpdateCurrentCountVisual()
    {
        //as title
        currentCountText.text = currentCount.ToString();
    }

    /// <summary>
    /// Upper bound 500, checked by equality. The save happens only when the value changes.
    /// </summary>
    private int AddCount()
    {
        //add to currentcount, capped at 500
        if (currentCount == 500)
        {
            return 500;
        }

        currentCount += 1;
        SaveLootablesAmount();
        return currentCount;
    }

    /// <summary>
    /// Lower bound 0; a click at zero writes nothing.
    /// </summary>
    private int SubtractCount()
    {
        //removes from currentcount, can't go below zero
        if (currentCount == 0)
        {
            return 0;
        }
        currentCount -= 1;
        SaveLootablesAmount();
        return currentCount;
    }

    //unused

    public void SetLootableObject(TarkovLootableObjectSO lootableObject)
    {
        tarkovLootableObjectSO = lootableObject;
    }

    private void SaveLootablesAmount()
    {
        //saves the count under the item name plus "CurrentCount"
        PlayerPrefs.SetInt(tarkovLootableObjectSO.lootableItemName + "CurrentCount", currentCount);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Saved after the toggle, so the stored value is the new state.
    /// </summary>
    private void SaveLootableFavorite()
    {
        string favoriteKey = tarkovLootableObjectSO.lootableItemName + "Favorite";
        if (tarkovLootableObjectSO.lootableItemFavorite)
        {
            PlayerPrefs.SetInt(favoriteKey, 1);
            PlayerPrefs.Save();
        } else
        {
            PlayerPrefs.SetInt(favoriteKey, 0);
            PlayerPrefs.Save();
        }
    }

    private int GetLootablesAmountFromSave()
    {
        //reads the count saved under the item name plus "CurrentCount"
        return PlayerPrefs.GetInt(tarkovLootableObjectSO.lootableItemName + "CurrentCount");
    }

    private bool GetLootablesFavoriteFromSave()
    {
        int favo = PlayerPrefs.GetInt(tarkovLootableObjectSO.lootableItemName + "Favorite");
        //this only works out if favorited or not, the visual setting is handled in a different method
        if (favo == 0)
        {
            return false;
        }
        return true;
    }

    private void SetDefaults()
    {
        //set the name & sprite to be displayed of the item
        if (tarkovLootableObjectSO != null)
        {
            listItemNameText.text = tarkovLootableObjectSO.lootableItemName.ToString();
            listItemSprite.sprite = tarkovLootableObjectSO.lootableItemIcon;
        }
    }

    void ItemStarred()
    {
        //called when the favorite star is pressed, toggles the favorite state
        tarkovLootableObjectSO.lootableItemFavorite = !tarkovLootableObjectSO.lootableItemFavorite;
    }

    void ChangeStarColour()
    {
        //sets the star sprite based on the current favorited state
        if (tarkovLootableObjectSO.lootableItemFavorite)
        {
            starFavoriteImageHolder.sprite = starFavoriteImageGold;
        } else
        {
           starFavoriteImageHolder.sprite = starFavoriteImageBlack;
        }
    }

    //to set the star of the item being generated based off the favorited state of the SO (not the player prefs)
    void SetFavorite(TarkovLootableObjectSO tarkovLootableObject)
    {
        if (tarkovLootableObject.lootableItemFavorite)
        {
            starFavoriteImageHolder.sprite = starFavoriteImageGold;
        }
        else
        {
            starFavoriteImageHolder.sprite = starFavoriteImageBlack;
        }
    }
}
