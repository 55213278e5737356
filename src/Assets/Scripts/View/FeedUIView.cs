/*
 * Builds the feeding screen's visuals and applies each feed to the critter. init loads the critter
 * model, either asynchronously from an asset bundle or directly from Resources, and places it by
 * size. It then fills a scroll grid with one Feed prefab per matching inventory row: food rows,
 * plus medicine rows under two corporate settings. The _feedView list matches those rows by
 * position, so init and CountUpdate must filter rows the same way. OnGiveFood lowers hunger and
 * stress and spends an action point, while DelayFeed disables the feed collider for a second. The
 * mediator calls init before AllowFoodDragging, which reads the controllers that init collects.
 */
using System.Collections;
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace zalsario
{
    public class FeedUIView : View
    {
        internal Signal closeBtnSignal = new Signal();
        /// <summary>
        /// The arguments are the hunger deduction, the stress deduction and the food id, in that
        /// order, matching OnGiveFood.
        /// </summary>
        internal Signal<int, int, int> giveFood = new Signal<int, int, int>();
        [Inject] public IAssetBundleManager assetBundleManager { get; set; }
        [Inject] public ShowAssistantSignal showAssistantSignal { get; set; }
        [Inject] public IGameEventMetricsManager metricsManager { get; set; }
        private Transform foodContainer;
        /// <summary>
        /// Holds one spawned item per matching inventory row, in row order. CountUpdate indexes it
        /// with a counter of matching rows.
        /// </summary>
        private List<GameObject> _feedView = new List<GameObject>();
        private GameObject foodScrollWidget;
        public GameObject foodScrollGO;
        public int foodQuantity;
        public GameObject critterGO;
        public GameObject critterIns;
        private ICritter _critter;
        public Camera scrollCam;
        public Collider feedCollider;
        public UIGrid grid;
        [SerializeField] private AudioSource audioSource;
        public Signal UpdateCount = new Signal();
        /// <summary>
        /// Filled only under the two corporate settings that also allow medicine, which are the
        /// same settings AllowFoodDragging checks.
        /// </summary>
        public List<FeedDragController> foodDragControllers;
        public IPlayer _player { get; set; }

        /// <summary>
        /// The asset bundle path sets critterIns later, in HandleOnAssetBundleAssetLoaded. The
        /// Resources path sets it before this method continues.
        /// </summary>
        internal void init(Critter critter, IPlayer player)
        {
            _critter = critter;
            foodDragControllers = new List<FeedDragController>();

            ICritterTypeLookup cLookup = CritterLookup.CritterReference(critter.type);
            if (AssetBundleManager.useAssetBundles)
            {
                // Subscribing before the load call keeps the handler attached even if the event
                // fires during the call.
                assetBundleManager.OnAssetBundleAssetLoaded += HandleOnAssetBundleAssetLoaded;
                assetBundleManager.LoadAssetBundleCritter(cLookup, this);
            }
            else
            {
                critterIns = Instantiate(Resources.Load(cLookup.urlGameObject)) as GameObject;
                OnInstantiatedCritterGO();
            }

            // Moves the critterGO holder, so the position applies whichever loading path placed
            // the model. A size other than these three strings leaves the position unchanged.
            if (cLookup.critterSize == "small")
            {
                critterGO.transform.localPosition = new Vector3(0f, -180f, 0f);
            }
            else if (cLookup.critterSize == "medium")
            {
                critterGO.transform.localPosition = new Vector3(0f, -190f, 0f);
            }
            else if (cLookup.critterSize == "large")
            {
                critterGO.transform.localPosition = new Vector3(0f, -200f, 0f);
            }

            giveFood.AddListener(OnGiveFood);
            UpdateCount.AddListener(CountUpdate);

            // The scroll widget becomes a sibling of this view under the same parent, offset 12
            // units down.
            foodScrollWidget = Instantiate(foodScrollGO) as GameObject;
            foodScrollWidget.transform.parent = this.transform.parent;
            foodScrollWidget.transform.localPosition = new Vector3(0, -12, 0);

            UIGrid _foodContainer = foodScrollWidget.GetComponentInChildren<UIGrid>();
            if (_foodContainer != null)
            {
                foodContainer = _foodContainer.transform;
            }

            _player = player;
            // Each row is read as type at [0], numeric id at [1] and quantity at [2].
            // Convert.ToInt32 throws on a non-numeric id or quantity. Example: the row
            // {"food","5","3"} spawns the item for food id 5 with a quantity of 3.
            for (int i = 0; i < player.playerItems.Length; i++)
            {
                Debug.Log(player.playerItems[i][0]);
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                {
                    if (player.playerItems[i][0] == "food" || player.playerItems[i][0] == "medicine")
                    {
                        Food food = FoodLookup.GetFoodInfoById(System.Convert.ToInt32(player.playerItems[i][1]));

                        food.quantity = System.Convert.ToInt32(player.playerItems[i][2]);

                        GameObject foodGO = (GameObject)Instantiate(Resources.Load("Feed/Feed"));
                        _feedView.Add(foodGO);

                        FeedView feedView = foodGO.GetComponent<FeedView>();
                        foodGO.AddComponent<ClickThenCenter>();
                        feedView.itemID = food.id;
                        foodGO.GetComponent<FeedItemScript>().foodCam = scrollCam;
                        feedView.foodAmount = food.quantity;

                        feedView.SetFoodAmount();

                        feedView.hungerDeduc = food.hungerDeductionPoints;
                        feedView.stressDeduc = food.stressDeductionPoints;

                        // With only one left, dragging moves the item itself instead of a clone,
                        // and the count label is hidden.
                        if (food.quantity == 1)
                        {
                            foodGO.GetComponent<FeedDragController>().cloneOnDrag = false;
                            feedView.foodLbl.gameObject.SetActive(false);
                        }

                        foodGO.transform.parent = foodContainer;
                        foodGO.transform.localScale = Vector3.one;
                        // Named after the inventory row index, not the food id.
                        foodGO.name = i.ToString();
                        foodGO.GetComponent<UISprite>().spriteName = food.iconName;

                        // Only this branch records drag controllers, so under other settings the
                        // list stays empty.
                        foodDragControllers.Add(feedView.gameObject.GetComponent<FeedDragController>());
                    }
                }
                else
                {
                    if (player.playerItems[i][0] == "food")
                    {
                        Food food = FoodLookup.GetFoodInfoById(System.Convert.ToInt32(player.playerItems[i][1]));

                        food.quantity = System.Convert.ToInt32(player.playerItems[i][2]);

                        GameObject foodGO = (GameObject)Instantiate(Resources.Load("Feed/Feed"));
                        _feedView.Add(foodGO);

                        FeedView feedView = foodGO.GetComponent<FeedView>();
                        foodGO.AddComponent<ClickThenCenter>();
                        feedView.itemID = food.id;
                        foodGO.GetComponent<FeedItemScript>().foodCam = scrollCam;
                        feedView.foodAmount = food.quantity;
                        feedView.SetFoodAmount();

                        feedView.hungerDeduc = food.hungerDeductionPoints;
                        feedView.stressDeduc = food.stressDeductionPoints;

                        if (food.quantity == 1)
                        {
                            foodGO.GetComponent<FeedDragController>().cloneOnDrag = false;
                            feedView.foodLbl.gameObject.SetActive(false);
                        }

                        foodGO.transform.parent = foodContainer;
                        foodGO.transform.localScale = Vector3.one;
                        foodGO.name = i.ToString();
                        foodGO.GetComponent<UISprite>().spriteName = food.iconName;
                    }
                }
            }

            if (_foodContainer != null)
            {
                // Lays out the grid once all item children have been added.
                _foodContainer.Reposition();
            }
        }

        /// <summary>
        /// Under any other corporate setting this does nothing.
        /// </summary>
        public void AllowFoodDragging(bool shouldAllowDrag)
        {
            if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
            {
                for (int i = 0; i < foodDragControllers.Count; ++i)
                {
                    foodDragControllers[i].interactable = shouldAllowDrag;
                }
            }
        }

        internal void OnUpdateGameSettings(IGameSettingsModel gameSettings)
        {
            audioSource.volume = gameSettings.bgmVolume;
            if (gameSettings.musicOn)
            {
                audioSource.gameObject.SetActive(true);
            } else {
                audioSource.gameObject.SetActive(false);
            }
        }

        private void HandleOnAssetBundleAssetLoaded(object sender, AssetBundleGOEventArgs abgea)
        {
            // Unity's overloaded equality makes this true once the view has been destroyed, so a
            // late callback returns before touching destroyed objects.
            if (this == null) {
                return; // self destructed
            }

            // Unsubscribes on the first delivery, so one init handles one loaded asset. Null event
            // data throws instead of leaving the critter missing.
            assetBundleManager.OnAssetBundleAssetLoaded -= HandleOnAssetBundleAssetLoaded;
            if (abgea != null)
            {
                critterIns = Instantiate(abgea.GO) as GameObject;
                OnInstantiatedCritterGO();
            }
            else
            {
                throw new UnityException("training: can't load critter display");
            }
        }

        private void OnInstantiatedCritterGO()
        {
            // Resets the local position and scale under the holder. The layer change then covers
            // the holder and every child, including the new model.
            critterIns.transform.parent = critterGO.transform;
            critterIns.transform.localPosition = Vector3.zero;
            critterIns.transform.localScale = Vector3.one;
            Utilities.ChangeLayersRecursively(critterGO, "battlecritterleft");
        }

        /// <summary>
        /// Must filter rows exactly as init does, and j advances for every matching row, even one
        /// at quantity 0, so that it stays aligned with _feedView. Example: rows food(3), other
        /// type, food(1) update _feedView[0] to 3 and _feedView[1] to 1, hiding the label of the
        /// second. This assumes the matching rows are the same, in the same order, as when init
        /// ran.
        /// </summary>
        public void CountUpdate()
        {
            Debug.Log("Update Count");

            int j = 0;

            for (int i = 0; i < _player.playerItems.Length; i++)
            {
                if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                {
                    if (_player.playerItems[i][0] == "food" || _player.playerItems[i][0] == "medicine")
                    {
                        Food food = FoodLookup.GetFoodInfoById(System.Convert.ToInt32(_player.playerItems[i][1]));

                        food.quantity = System.Convert.ToInt32(_player.playerItems[i][2]);

                        // A zero quantity leaves that item's display as it was.
                        if (food.quantity >= 1)
                        {
                            FeedView feedView = _feedView[j].GetComponent<FeedView>();
                            feedView.foodAmount = food.quantity;
                            feedView.SetFoodAmount();

                            if (feedView.foodAmount == 1)
                            {
                                feedView.foodLbl.gameObject.SetActive(false);
                            }

                            feedView.hungerDeduc = food.hungerDeductionPoints;
                            feedView.stressDeduc = food.stressDeductionPoints;

                            Debug.Log("FOOD NAME: " + feedView.name + " FOOD ID: " + feedView.itemID);
                        }
                        j++;
                    }
                }
                else
                {
                    if (_player.playerItems[i][0] == "food")
                    {
                        Food food = FoodLookup.GetFoodInfoById(System.Convert.ToInt32(_player.playerItems[i][1]));

                        food.quantity = System.Convert.ToInt32(_player.playerItems[i][2]);

                        if (food.quantity >= 1)
                        {
                            FeedView feedView = _feedView[j].GetComponent<FeedView>();
                            feedView.foodAmount = food.quantity;
                            feedView.SetFoodAmount();

                            if (feedView.foodAmount == 1)
                            {
                                feedView.foodLbl.gameObject.SetActive(false);
                            }

                            feedView.hungerDeduc = food.hungerDeductionPoints;
                            feedView.stressDeduc = food.stressDeductionPoints;

                            Debug.Log("FOOD NAME: " + feedView.name + " FOOD ID: " + feedView.itemID);
                        }

                        j++;
                    }
                }
            }

            // Requires foodContainer, which init sets only when the scroll widget contains a
            // UIGrid.
            foodContainer.GetComponent<UIGrid>().Reposition();
        }

        public void OnCloseBtn()
        {
            closeBtnSignal.Dispatch();
        }

        /// <summary>
        /// Maturity is read from the player's active critter, while the deductions go to the
        /// critter given to init.
        /// </summary>
        public void OnGiveFood(int hungerDeduc, int stressDeduc, int id)
        {
            StartCoroutine("DelayFeed");
            _critter.DecreaseHunger(hungerDeduc);
            _critter.DecreaseStress(stressDeduc);

            string mat = _player.critters[_player.activeCritterIndex].GetMaturity();

            // Records a "Food Used" metric carrying the food's name, under this corporate setting
            // only.
            if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
            {
                Food food = FoodLookup.GetFoodInfoById(id);
                Dictionary<string, string> EventParams = new Dictionary<string, string>();

                EventParams.Add("foodName", food.itemName);

                metricsManager.OmniataTrackEvent("Food Used", EventParams, _player);

            }
            if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
            {

            }
            else
            {
                // Under settings other than the two, each feed removes 3 points. Points come from
                // the juvenile pool unless the maturity string is exactly "adult".
                if (mat != "adult")
                {
                    _critter.DecreaseJuvenilePoints(3);
                }
                else
                {
                    _critter.DecreaseAdultPoints(3);
                }
            }

            // Charges one action point per feed when the count is at least 0. Example: 5 becomes
            // 4.
            if (_player.actionPoints >= 0)
            {
                _player.actionPoints--;

                Dictionary<string, object> evt = new Dictionary<string, object>();
                evt["isQuest"] = false;
                evt["AP_cost"] = 1;
            }
        }

        /// <summary>
        /// Disables the feed collider for one second after each feed. Feeds that arrive in that
        /// window start their own coroutines, and each one re-enables the collider after its own
        /// second.
        /// </summary>
        public IEnumerator DelayFeed()
        {
            feedCollider.enabled = false;
            yield return new WaitForSeconds(1);
            feedCollider.enabled = true;
        }
    }
}
