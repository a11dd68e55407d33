using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// the stand-in's scenes, frames and saved values are static
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of ../shared/jobs.md, through the scenes and item assets of the start. The asset
/// names (A1..A6) sort otherwise than the item names and the lists.
/// </summary>
public class JobTests
{
    /// <summary>
    /// Each row is list, asset name, item name; each list gets one item.
    /// </summary>
    private readonly Dictionary<string, List<TarkovLootableObjectSO>> items = Host.ReadItems(new[]
    {
        "loot, A3, Zed bolt",
        "headwear, A1, Yarn",
        "provisions, A5, Xbox",
        "eyewear, A2, Wire",
        "facewear, A6, Vest",
        "barter, A4, Umbrella bottle",
    });

    public JobTests()
    {
        PlayerPrefs.DeleteAll();
        Screen.SetResolution(800, 600, false);
    }

    [Fact]
    public void J1StartOpensWelcomePageAt514By514()
    {
        Assert.Equal("WelcomePage 514 x 514", Host.Start(items));
    }

    [Fact]
    public void J2TabsLoadTheOtherPagesAndTheOwnTabNothing()
    {
        Host.Start(items);
        // every page with every tab: W-W, W-L, L-L, L-W, W-A, A-A, A-L, L-A, A-W
        foreach (string page in new[] { "Welcome", "Lootables", "Lootables", "Welcome", "AllItems", "AllItems", "Lootables", "AllItems", "Welcome" })
        {
            Assert.StartsWith(page + "Page ", Host.Execute("click " + page));
        }
    }

    [Fact]
    public void J3LoaderShowsLoadingScreenForAFrameThenTheTarget()
    {
        Host.Start(items);
        Loader.Load(Loader.Scene.AllItemsPage);
        Frames.Run();
        Assert.Equal("LoadingScreen", SceneManager.activeSceneName);
        Frames.Run();
        Assert.Equal("AllItemsPage", SceneManager.activeSceneName);
    }

    [Fact]
    public void J4SavedCountAndFavouriteAreOnTheItemsOnceLootablesLoads()
    {
        Host.Start(items);
        PlayerPrefs.SetInt("VestCurrentCount", 3);
        PlayerPrefs.SetInt("VestFavorite", 1);
        TarkovLootableObjectSO vest = items["facewear"][0];
        TarkovLootableObjectSO wire = items["eyewear"][0];
        // Set only in memory; loading Lootables must overwrite it from the missing key.
        wire.lootableItemFavorite = true;
        Host.Execute("click Lootables");
        Assert.Equal((3, true), (vest.lootableItemsNeeded, vest.lootableItemFavorite));
        // a missing key reads as not favourite
        Assert.False(wire.lootableItemFavorite);
    }

    [Fact]
    public void J5AllItemsPageListsEveryItemInAssetNameOrder()
    {
        Host.Start(items);
        // Asset names A1..A6 give this order, not the item names or the lists.
        Assert.Equal(new[] { "Yarn", "Wire", "Zed bolt", "Umbrella bottle", "Xbox", "Vest" }, PageRows(Host.Execute("click AllItems")));
    }

    [Fact]
    public void J6LootablesPageShowsNeededItemsFavouritesFirst()
    {
        Host.Start(items);
        foreach (string name in new[] { "Vest", "Yarn", "Xbox", "Wire" })
        {
            PlayerPrefs.SetInt(name + "CurrentCount", 1);
        }
        // a favourite with none needed is left out
        foreach (string name in new[] { "Vest", "Xbox", "Zed bolt" })
        {
            PlayerPrefs.SetInt(name + "Favorite", 1);
        }
        // Xbox and Vest are favourites and shown first, each group in asset order; Zed bolt is a
        // favourite with a count of 0, and Umbrella bottle has no saved values.
        Assert.Equal(new[] { "Xbox", "Vest", "Yarn", "Wire" }, PageRows(Host.Execute("click Lootables")));
    }

    [Fact]
    public void J7SearchIgnoresCaseAndReplacesTheLastResults()
    {
        Host.Start(items);
        Host.Execute("click AllItems");
        // "BO" matches "bolt", "bottle" and "box" whatever the case, listed in asset order.
        Assert.Equal(new[] { "Zed bolt", "Umbrella bottle", "Xbox" }, SearchRows(Host.Execute("search BO")));
        string screen = Host.Execute("search v");
        Assert.Equal(new[] { "Vest" }, SearchRows(screen));
        // A search leaves the page's own six rows as they were.
        Assert.Equal(6, PageRows(screen).Length);
        // An empty search lists every item.
        Assert.Equal(PageRows(screen), SearchRows(Host.Execute("search")));
    }

    [Fact]
    public void J8RowButtonsChangeAndSaveCountAndFavourite()
    {
        // Saved before start, so Wire's row reads 500, the upper bound.
        PlayerPrefs.SetInt("WireCurrentCount", 500);
        Host.Start(items);
        Host.Execute("click AllItems");
        Host.Execute("add 1");
        Assert.Contains("1. Yarn | A1 | 2 | BlackStar", Host.Execute("add 1").Split('\n'));
        Assert.Equal((2, 2), (PlayerPrefs.GetInt("YarnCurrentCount"), items["headwear"][0].lootableItemsNeeded));
        Host.Execute("sub 1");
        Assert.Equal(1, PlayerPrefs.GetInt("YarnCurrentCount"));

        // at the bounds nothing changes and nothing is saved over what is stored
        PlayerPrefs.SetInt("Zed boltCurrentCount", 7);
        // The row was made before the 7 was saved and still holds 0, so sub stays at 0.
        Assert.Contains("3. Zed bolt | A3 | 0 | BlackStar", Host.Execute("sub 3").Split('\n'));
        PlayerPrefs.SetInt("WireCurrentCount", 7);
        Assert.Contains("2. Wire | A2 | 500 | BlackStar", Host.Execute("add 2").Split('\n'));
        Assert.Equal((7, 7), (PlayerPrefs.GetInt("Zed boltCurrentCount"), PlayerPrefs.GetInt("WireCurrentCount")));

        Assert.Contains("1. Yarn | A1 | 1 | GoldStar", Host.Execute("star 1").Split('\n'));
        Assert.Equal(1, PlayerPrefs.GetInt("YarnFavorite"));
        Assert.Contains("1. Yarn | A1 | 1 | BlackStar", Host.Execute("star 1").Split('\n'));
        Assert.Equal(0, PlayerPrefs.GetInt("YarnFavorite"));

        // a new row starts from the saved count
        Assert.Contains("1. Yarn | A1 | 1 | BlackStar", Host.Execute("click Lootables").Split('\n'));
    }

    private static string[] PageRows(string screen)
    {
        // Page rows are the numbered lines above the "search results:" line.
        return Names(screen.Split('\n').TakeWhile(line => line != "search results:"));
    }

    private static string[] SearchRows(string screen)
    {
        return Names(screen.Split('\n').SkipWhile(line => line != "search results:"));
    }

    //the name text of each numbered row line
    private static string[] Names(IEnumerable<string> lines)
    {
        return lines.Where(line => char.IsDigit(line[0])).Select(line => line.Split(". ", 2)[1].Split(" | ")[0]).ToArray();
    }
}
