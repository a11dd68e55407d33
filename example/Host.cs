using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the part Unity plays for the scripts of src/: makes the item assets, builds each scene in
/// build order with the fields the scripts expect, turns commands into clicks and typing, and
/// prints the screen.
/// </summary>
public static class Host
{
    /// <summary>
    /// The six item lists, in the order the pages join them.
    /// </summary>
    public static readonly string[] ListNames = { "loot", "headwear", "provisions", "eyewear", "facewear", "barter" };
    private static readonly string[] tabNames = { "Welcome", "Lootables", "AllItems" };
    // children of a row, by index: icon, name, -, count, +, star
    private static readonly Dictionary<string, int> rowButtons = new Dictionary<string, int> { { "sub", 2 }, { "add", 4 }, { "star", 5 } };
    private static readonly Sprite blackStar = new Sprite { name = "BlackStar" };
    private static readonly Sprite goldStar = new Sprite { name = "GoldStar" };
    private static Dictionary<string, List<TarkovLootableObjectSO>> items;
    // what the scene shown holds for the commands and the screen
    private static readonly Dictionary<string, Button> tabs = new Dictionary<string, Button>();
    private static Transform pageRows;
    private static Transform searchRows;
    private static TMP_InputField searchField;
    private static List<GameObject> shownRows = new List<GameObject>();

    /// <summary>
    /// One item asset a line: its list, its asset name and its item name, separated by commas.
    /// </summary>
    public static Dictionary<string, List<TarkovLootableObjectSO>> ReadItems(IEnumerable<string> lines)
    {
        Dictionary<string, List<TarkovLootableObjectSO>> read = ListNames.ToDictionary(list => list, list => new List<TarkovLootableObjectSO>());
        foreach (string[] parts in lines.Where(line => line.Trim() != "").Select(line => line.Split(',').Select(part => part.Trim()).ToArray()))
        {
            read[parts[0]].Add(new TarkovLootableObjectSO { name = parts[1], lootableItemName = parts[2], lootableItemIcon = new Sprite { name = parts[1] } });
        }
        return read;
    }

    /// <summary>
    /// Registers the scenes in build order, loads scene 0 and returns the screen.
    /// </summary>
    public static string Start(Dictionary<string, List<TarkovLootableObjectSO>> itemLists)
    {
        items = itemLists;
        SceneManager.SetBuild(
            (nameof(Loader.Scene.WelcomePage), Scene(WelcomePage)),
            (nameof(Loader.Scene.LootablesPage), Scene(LootablesPage)),
            (nameof(Loader.Scene.AllItemsPage), Scene(AllItemsPage)),
            (nameof(Loader.Scene.LoadingScreen), Scene(() => new GameObject("Loader").AddComponent<LoaderCallback>())));
        SceneManager.LoadScene(0);
        Frames.RunUntilIdle();
        return Show();
    }

    /// <summary>
    /// Runs one command and returns the screen after it, or a one-line answer when the command or
    /// its row is not there.
    /// </summary>
    public static string Execute(string line)
    {
        string[] words = line.Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1] : "";
        if (words[0] == "click" && tabs.TryGetValue(argument, out Button tab))
        {
            tab.onClick.Invoke();
        }
        else if (rowButtons.TryGetValue(words[0], out int button))
        {
            if (!int.TryParse(argument, out int row) || row < 1 || row > shownRows.Count)
            {
                return "no row " + argument;
            }
            shownRows[row - 1].transform.GetChild(button).GetComponent<Button>().onClick.Invoke();
        }
        else if (words[0] == "search" && searchField != null)
        {
            searchField.text = argument;
        }
        else
        {
            return "unknown command: " + line;
        }
        Frames.RunUntilIdle();
        return Show();
    }

    /// <summary>
    /// The scene's name and size, the search text on the All Items page, then each row shown,
    /// numbered in screen order: the page's own rows, then the search results.
    /// </summary>
    public static string Show()
    {
        var lines = new List<string> { $"{SceneManager.activeSceneName} {Screen.width} x {Screen.height}" };
        if (searchField != null)
        {
            lines.Add("search: " + searchField.text);
        }
        shownRows = new List<GameObject>();
        AddRows(lines, pageRows);
        if (searchRows != null)
        {
            lines.Add("search results:");
            AddRows(lines, searchRows);
        }
        return string.Join("\n", lines);
    }

    private static void AddRows(List<string> lines, Transform parent)
    {
        for (int index = 0; parent != null && index < parent.childCount; index++)
        {
            Transform row = parent.GetChild(index);
            shownRows.Add(row.gameObject);
            lines.Add($"{shownRows.Count}. {row.GetChild(1).GetComponent<TextMeshProUGUI>().text} | {row.GetChild(0).GetComponent<Image>().sprite?.name}"
                + $" | {row.GetChild(3).GetComponent<TextMeshProUGUI>().text} | {row.GetChild(5).GetComponent<Image>().sprite?.name}");
        }
    }

    //forgets the objects of the last scene before building the next
    private static Action Scene(Action build)
    {
        return () =>
        {
            tabs.Clear();
            pageRows = null;
            searchRows = null;
            searchField = null;
            build();
        };
    }

    private static void WelcomePage()
    {
        TabBar<TabListWelcomePage>();
        new GameObject("Window").AddComponent<SetResolution>();
    }

    private static void LootablesPage()
    {
        TabBar<TabListLootablesPage>();
        LoadSavedValues();
        pageRows = ItemList(new GameObject("Lootables").AddComponent<ScrollableListLootablesPage>());
    }

    private static void AllItemsPage()
    {
        TabBar<TabListAllItemsPage>();
        LoadSavedValues();
        pageRows = ItemList(new GameObject("AllItems").AddComponent<ScrollableListAllItemsPage>());
        ScrollableListSearch search = new GameObject("Search").AddComponent<ScrollableListSearch>();
        searchRows = ItemList(search);
        searchField = new GameObject("SearchField").AddComponent<TMP_InputField>();
        search.SetField("searchTextField", searchField);
    }

    private static void TabBar<T>() where T : MonoBehaviour, new()
    {
        var bar = new GameObject("TabBar");
        T script = bar.AddComponent<T>();
        foreach (string tab in tabNames)
        {
            tabs[tab] = Child<Button>(bar, tab);
            script.SetField(char.ToLower(tab[0]) + tab.Substring(1) + "TabButton", tabs[tab]);
        }
    }

    private static void LoadSavedValues()
    {
        new GameObject("PlayerPrefs").AddComponent<LoadPlayerPrefs>().allTarkovItems = ListNames.SelectMany(list => items[list]).ToList();
    }

    /// <summary>
    /// Gives a list page its six lists, an inactive row template and the parent for its rows,
    /// which it returns.
    /// </summary>
    private static Transform ItemList(MonoBehaviour page)
    {
        foreach (string list in ListNames)
        {
            page.SetField(list + "ItemsList", items[list]);
        }
        Transform rows = new GameObject(page.gameObject.name + "Rows").transform;
        page.SetField("listItemTemplate", RowTemplate());
        page.SetField("listItemTemplateParent", rows);
        return rows;
    }

    private static GameObject RowTemplate()
    {
        var row = new GameObject("Row");
        row.SetActive(false);
        ListItemTemplateGenerateList script = row.AddComponent<ListItemTemplateGenerateList>();
        script.SetField("listItemSprite", Child<Image>(row, "Icon"));
        script.SetField("listItemNameText", Child<TextMeshProUGUI>(row, "Name"));
        script.SetField("subtractCountButton", Child<Button>(row, "Subtract"));
        script.SetField("currentCountText", Child<TextMeshProUGUI>(row, "Count"));
        script.SetField("addCountButton", Child<Button>(row, "Add"));
        script.starFavoriteImageButton = Child<Button>(row, "Star");
        script.starFavoriteImageHolder = script.starFavoriteImageButton.gameObject.AddComponent<Image>();
        script.starFavoriteImageBlack = blackStar;
        script.starFavoriteImageGold = goldStar;
        return row;
    }

    private static T Child<T>(GameObject parent, string name) where T : Component, new()
    {
        var child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child.AddComponent<T>();
    }
}
