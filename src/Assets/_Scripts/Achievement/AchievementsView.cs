/*
 * Builds the achievements list panel and applies an achievement's rewards when it is claimed.
 * InitCritterExpReward reads every enabled achievement from the injected manager and sorts it into
 * done, normal (not hidden) and claimed lists. It then instantiates one row per entry in that
 * order under the grid and repositions the grid. OnClickClaimed applies each reward to the player,
 * marks the achievement claimed, stores that through the manager and dispatches
 * updateAchievements. init must run before any claim because it sets the player that rewards go
 * to. LoadAchievementsCommand instantiates the panel prefab under the context view.
 */
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using UnityEngine;

using System.Collections;
using System.Collections.Generic;
using System;

namespace zalsario
{
public class AchievementsView : View
{    
    public UIGrid achievementsGrid;
    
    public GameObject critterExperienceGO;
    public AchievementItem[] achievementUI;
    public UIGrid itemsGrid;
    public GameObject[] items;
    public GameObject loseCover;

    public GameObject achievementGO;
    public GameObject instantiatedGO;
    
    internal Signal critterRewardsOkBtnSignal = new Signal();
	public Signal<IPlayeraAchievementsManager, IPlayer> updateAchievements = new Signal<IPlayeraAchievementsManager, IPlayer> ();

    private INetworking networking;    
    private IPlayer player;

	[Inject] public IPlayeraAchievementsManager apm { get; set; }
	[Inject] public RefreshStorageSignal refreshStorageSignal{ get; set; }
    
    /// <summary>
    /// Offline only, it also instantiates a copy of achievementGO, which GetAchievementList hands
    /// back; when connected, instantiatedGO is left as it was.
    /// </summary>
    internal void init(INetworking networking, IPlayer player)    
    {
        this.networking = networking;
        NGUITools.SetActive(loseCover, false);
        itemsGrid.Reposition();
        this.player = player;

        if (!networking.isConnected) {            
            instantiatedGO = Instantiate(achievementGO) as GameObject;
        }

    }

	public void SetAchievements(IPlayeraAchievementsManager apm)
	{
        // The grid is built by the injected apm, not by the argument.
        StartCoroutine(ExecuteInOrder());
	}

    IEnumerator ExecuteInOrder()
    {
        yield return StartCoroutine(InitCritterExpReward());
    }

    IEnumerator InitCritterExpReward()
    {
        // Sized to the full count, including disabled and hidden achievements that get no row.
        achievementUI = new AchievementItem[apm.GetAchievementCount()];

        IList<AchievementData> claimedList = new List<AchievementData>();
        IList<AchievementData> doneList = new List<AchievementData>();
        IList<AchievementData> normalList = new List<AchievementData>();
        
        for (var i = 0; i < apm.GetAchievementCount(); i++)
        {
            var ad = apm.GetAchievementPerIndex (i);
            if (!Utilities.IsAchievementEnabled (ad.name)) {
                continue;
            }

            // Claimed wins over done, and hidden achievements are dropped only when they are
            // neither claimed nor done.
            if (ad.isClaimed)
            {
                claimedList.Add(ad);
            }
            else if(ad.isDOne)
            {
                doneList.Add(ad);
            }
            else if(!ad.GetIsHidden())
            {
                normalList.Add(ad);
            }
        }

        // Each later list is offset by the rows before it: with 2 done and 3 normal entries,
        // normal rows start at 2 and claimed rows at 5.
        SetList(doneList);        
        SetList(normalList, doneList.Count);        
        SetList(claimedList, doneList.Count + normalList.Count);
        
        achievementsGrid.Reposition();

        yield return 0;
    }

    /// <summary>
    /// verticalOffset plus the index gives each row's local y before the grid repositions them.
    /// </summary>
    void SetList(IList<AchievementData> list, int verticalOffset = 0)
    {
        for (var a = 0; a < list.Count; a++)
        {
            var ita = Instantiate(critterExperienceGO) as GameObject;
            
			// Parenting to the grid before setting scale and position makes both values relative
			// to the grid.
			ita.transform.parent = achievementsGrid.transform;
			ita.transform.localScale = Vector3.one;
            ita.transform.localPosition = new Vector3(0f, 0 + verticalOffset + a, 0f);
            achievementUI[a] = ita.GetComponent<AchievementItem>();
            
            AchievementData ad = list[a];
            // Passing this view lets the row refer back to it.
            achievementUI[a].SetContent(ad, this);
        }
    }

    public void OnClickClose()
    {        
        Destroy(this.gameObject);
    }

    public GameObject GetAchievementList()
    {        
        return instantiatedGO;
    }

    public void OnClickClaimed(AchievementData ad)
    {
        // Every reward entry is applied before the claimed flag is set, so one claim can grant
        // several reward types.
        foreach (RewardAndQuantity a in ad.rewardQuantity)
        {
            AddRewardOnPlayer(a.rewardType, a.quantity);
        }

        ad.SetIsClaimed (true);
        
        //store claimed status
        apm.UpdateAchievement (ad.GetName(), ad.isClaimed);

        // Sends the manager and current player so listeners can refresh from the updated state.
        updateAchievements.Dispatch (apm, this.player);
    }

    /// <summary>
    /// Gold and ruby raise the player's counters directly. The other listed types add an inventory
    /// item by category, id string and quantity string, and the token tiers use the fixed ids 0, 1
    /// and 2. An unlisted type grants nothing.
    /// </summary>
    void AddRewardOnPlayer(REWARD_TYPE rt, int quantity)
    {
        switch (rt)
        {
        case REWARD_TYPE.GOLD: player.IncreaseCoins(quantity); break;
        case REWARD_TYPE.PIZZA: player.AddItem("food", FoodLookup.GetFoodIdByName ("pizza").ToString(), quantity.ToString()); break;
        case REWARD_TYPE.CHICKEN: player.AddItem("food", FoodLookup.GetFoodIdByName ("chicken").ToString(), quantity.ToString()); break;
        case REWARD_TYPE.CHOCOLATE_CAKE: player.AddItem("food", FoodLookup.GetFoodIdByName ("chocolatecake").ToString(), quantity.ToString()); break;
        case REWARD_TYPE.FRENCH_FRIES: player.AddItem("food", FoodLookup.GetFoodIdByName ("frenchfries").ToString(), quantity.ToString()); break;
        case REWARD_TYPE.RUBY: player.IncreaseGems(quantity); break;
        // Medicine's id is looked up through FoodLookup but stored under the medicine category.
        case REWARD_TYPE.MEDICINE: player.AddItem("medicine", FoodLookup.GetFoodIdByName ("medicine").ToString(), quantity.ToString()); break;
        case REWARD_TYPE.ENERGY: player.AddItem("energy", EnergyItemLookup.GetEnergyItemIdByName ("Energy Refill").ToString(), quantity.ToString()); break;
        case REWARD_TYPE.ASPARAGUS: player.AddItem("food", FoodLookup.GetFoodIdByName ("asparagus").ToString(), quantity.ToString()); break;
        case REWARD_TYPE.COMMON_TOKEN: player.AddItem("token", "0", quantity.ToString()); break;
        case REWARD_TYPE.RARE_TOKEN: player.AddItem("token", "1", quantity.ToString()); break;
        case REWARD_TYPE.EXOTIC_TOKEN: player.AddItem("token", "2", quantity.ToString()); break;
        case REWARD_TYPE.ELIXIR: player.AddItem("food", FoodLookup.GetFoodIdByName ("elixir").ToString(), quantity.ToString()); break;
        case REWARD_TYPE.SALMON: player.AddItem("food", FoodLookup.GetFoodIdByName ("salmon").ToString(), quantity.ToString()); break;
        case REWARD_TYPE.PORKCHOP: player.AddItem("food", FoodLookup.GetFoodIdByName ("porkchop").ToString(), quantity.ToString()); break;
        default:break;
        }
    }
}

public class LoadAchievementsCommand : Command
{   
    [Inject(ContextKeys.CONTEXT_VIEW)]
    public GameObject contextView { get; set; }    
    
    public LoadAchievementsCommand() 
    {
    }
    
    public override void Execute()
    {        
        // Loads ui_achievements_ngui from Resources and parents the instance under the context
        // view.
        GameObject a = GameObject.Instantiate (Resources.Load<GameObject> ("ui_achievements_ngui")) as GameObject;
        a.transform.parent = this.contextView.transform;
    }
}
}
