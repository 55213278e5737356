/*
 * Drives one reward card through the daily reward: a five-second random flip, a shared shuffle, a
 * pick, a reveal and a tap to leave. Cards coordinate only through static members: chosenReward
 * and quantity hold the prize, onClick tells every card that a pick was made, and playonce lets
 * one card start the shuffle. isClickedAlready gates picking; it is set in Start, cleared when the
 * shuffle ends and set again by any card's pick.
 */
using UnityEngine;
using System.Collections;

namespace zalsario
{
	public class RewardItemUI : MonoBehaviour
	{
		public enum SHOP_ITEM_STATE
		{
			FRONT,BACK
		}
		
		
		public delegate void OnClick(string it,string actualName,int quantity);
		public static event OnClick onClick;
		
		public delegate void OnEvent();
		public static event OnEvent onEndRandomizing;
		public static event OnEvent onEndDailyReward;
		
		[SerializeField]
		UISprite itemImg,highlight,initialImage;
		[SerializeField]
		UILabel itemName;
		
		[SerializeField]
		UILabel itemQuantity;

		[SerializeField]
		GameObject itemResultGO;
		GameObject itemResultDisplay;
		public GameObject rewardParent;



		public string coverSpriteName;	
		public string revealSpriteName;
		
		public static event OnEvent onEndShowingReward;
		
		[SerializeField]
		UISprite backFrame;
		[SerializeField]
		GameObject frontItems;
		
		bool isReadyForNextScreen=false;
		bool isClickedAlready=false;
		bool isChosenOne=false;
		
		public TweenScale tweenScale;
		string actualName;
		string itemType;
		
		/// <summary>
		/// Shared by all cards as the index into RewardManagerConstants' tables; it is set from
		/// outside before any pick.
		/// </summary>
		public static int chosenReward;
		/// <summary>
		/// Shared quantity of the last flipped or picked card; after a pick it holds the prize
		/// amount used by the congratulation text.
		/// </summary>
		public static int quantity;
		int flipper=1;
		
		private SHOP_ITEM_STATE state;
		
		void Start()
		{
			isClickedAlready=true;
			isChosenOne=false;
			rewardParent = GameObject.Find("RewardItemParent");
			StartCoroutine(FlipForSeconds(5));
		}
		
		/// <summary>
		/// Scales the card to 1.2 and raises its depth to 3. Each frame it moves the card lerpSpeed
		/// × deltaTime of the remaining way toward (380,100), which is 0.25 at 60 fps, until it is
		/// within 2 units on both axes. After one more second it raises onEndShowingReward and
		/// allows the tap that ends the page.
		/// </summary>
		IEnumerator PuToCenterEffect()
		{
			Vector3 targetPos = new Vector3(380,100,0);
			float lerpSpeed = 15;
			tweenScale.to = new Vector3(1.2f,1.2f,1);
			tweenScale.PlayForward();
			this.GetComponent<UIWidget>().depth = 3;
			while(Mathf.Abs(this.transform.localPosition.x-targetPos.x)>2||Mathf.Abs(this.transform.localPosition.y-targetPos.y)>2)
			{
				this.transform.localPosition = Vector3.Lerp(this.transform.localPosition,targetPos,lerpSpeed*Time.deltaTime);
				yield return 0;
			}
			yield return new WaitForSeconds(1.0f);
			
			if(onEndShowingReward!=null){
				onEndShowingReward();
			}
			isReadyForNextScreen=true;
		}
		IEnumerator BlinkForstBeforeShowingItem()
		{
			float timeFlip= Random.Range(0.2f,0.35f);
			float currentTime = 0.0f;
			
			int spriteRandomizer = Random.Range(0,RewardManagerConstants.spriteNames.Length-1);
			NGUITools.SetActive(initialImage.gameObject,false);
			NGUITools.SetActive(itemImg.gameObject,true);
			NGUITools.SetActive(itemName.gameObject,true);
			spriteRandomizer=Random.Range(0,RewardManagerConstants.spriteNames.Length-1);
			
			while(currentTime<timeFlip)
			{
				currentTime+=Time.deltaTime;
				// Compares the index before it is incremented: if it was already at the last index
				// it wraps to 0, otherwise the incremented value is shown.
				if(spriteRandomizer++>=(RewardManagerConstants.spriteNames.Length-1))
				{
					spriteRandomizer=0;
				}
				
				itemImg.spriteName= RewardManagerConstants.spriteNames[spriteRandomizer];
				itemName.text = RewardManagerConstants.actualNames[spriteRandomizer];
				yield return new WaitForSeconds(0.075f);
			}
			// Only the chosen card settles on the prize; other cards stop on whichever random item
			// came last.
			if(isChosenOne)
			{
				itemImg.spriteName = RewardManagerConstants.spriteNames[chosenReward];
				itemName.text = RewardManagerConstants.actualNames[chosenReward];
				if(onEndRandomizing!=null) {
					onEndRandomizing();
				}
				isReadyForNextScreen = true;
				OnDisplayItem(itemImg.spriteName);
			}
		}
		void Update()
		{
			// The flag is cleared before onEndDailyReward is raised, so one tap ends the page only
			// once; if nobody listens, the flag stays set.
			if(Input.GetMouseButtonDown(0)&&isReadyForNextScreen)
			{
				if(onEndDailyReward!=null)
				{
					isReadyForNextScreen = false;
					onEndDailyReward();
				}
			}
		}
		
		void Awake()
		{
			// Every card subscribes to the static onClick, so a pick on any card runs
			// HandleonClick on all of them, marking each clicked and removing its collider so no
			// second card can be picked.
			onClick+=HandleonClick;
		}
		void HandleonClick (string it,string actualName,int quantity)
		{
			isClickedAlready = true;
			Destroy(this.gameObject.GetComponent<Collider>());
		}
		void OnEnable()
		{
			playonce=false;
		}
		void OnDestroy()
		{
			onClick-=HandleonClick;
			rewardParent.GetComponent<ShuffleItems>().onEndAnimation-=OnEndShuffling;
		}
		
		public void OnClickBtn()
		{
			if(!isClickedAlready&&!isChosenOne)
			{
				Debug.Log("CLAIM REWARDS");
				// Set before ClickMedium so that RevealItems takes its chosen branch and moves
				// this card to the center.
				isChosenOne = true;
				
				NGUITools.SetActive(highlight.gameObject,true);
				itemImg.spriteName = RewardManagerConstants.spriteNames[chosenReward];
				itemName.text = RewardManagerConstants.actualNames[chosenReward];
				
				// For example, chosenReward 12 maps to RUBIES_25, so quantity becomes 25 and the
				// label shows x25.
				quantity = QuantitySetter(chosenReward);
				itemQuantity.text = "x"+quantity.ToString();
				ClickMedium();
				itemType = RewardManagerConstants.itemType[chosenReward];
				actualName = RewardManagerConstants.symbolname[chosenReward];
				if(onClick!=null){
					onClick(itemType,actualName,quantity);
				}
			}
		}
		
		void ClickMedium()
		{
			isClickedAlready = true;
			RevealItems();
		}
		
		void PutToCenter()
		{
			StartCoroutine(PuToCenterEffect());
		}

		internal void OnDisplayItem(string item)
		{
			itemResultDisplay = Instantiate(itemResultGO)as GameObject;
			itemResultDisplay.transform.parent = null;
			ItemResult itemRes = itemResultDisplay.GetComponent<ItemResult>();
			itemRes.itemSprite.spriteName = item;
			itemRes.animationEnd.OnAnimEnd+=DestroyDisplayItem;
		}

		private void DestroyDisplayItem()
		{
			Destroy(itemResultDisplay.gameObject);
		}

		public void FlipItem(string name,int _quantity)
		{
			// The tween runs from normal scale to (flipper,1,1), and frontItems gets the same x
			// scale; the first call goes from 1 to 1 and the second from 1 to -1.
			tweenScale.to = new Vector3(flipper,1,1);
			tweenScale.from = new Vector3(1,1,1);
			tweenScale.ResetToBeginning();
			tweenScale.PlayForward();
			
			itemName.text = name;
			quantity = _quantity;
			itemQuantity.text = "x"+_quantity.ToString();
			
			frontItems.transform.localScale = new Vector3(flipper,1,1);
			
			flipper*=-1;
		}
		IEnumerator FlipForSeconds(float seconds)
		{
			float time =0;
			float flipSpeed = 0.1f;
			// The int overload of Random.Range excludes its max, so these draws cover indices 0
			// through Length-2.
			int spriteRandomizer = Random.Range(0,RewardManagerConstants.spriteNames.Length-1);
			int _quantity = QuantitySetter(spriteRandomizer);
			// Time advances by flipSpeed per wait rather than by real time, so five seconds gives
			// 50 flips.
			while(time<seconds)
			{
				itemImg.spriteName= RewardManagerConstants.spriteNames[spriteRandomizer];
				itemName.text = RewardManagerConstants.actualNames[spriteRandomizer];
				time+=flipSpeed;
				FlipItem(itemName.text,_quantity);
				yield return new WaitForSeconds(flipSpeed);
				spriteRandomizer = Random.Range(0,RewardManagerConstants.spriteNames.Length-1);
				_quantity = QuantitySetter(spriteRandomizer);
			}
			NGUITools.SetActive(frontItems,false);
			backFrame.spriteName = coverSpriteName;
			PlayAnimation();
		}

		private static bool playonce;

		void RevealItems()
		{
			backFrame.spriteName = revealSpriteName;
			NGUITools.SetActive(frontItems,true);

			if(isChosenOne)
			{
				OnDisplayItem(itemImg.spriteName);
				if(onEndRandomizing!=null) {
					onEndRandomizing();
				}
				StopAnimation();
				PutToCenter();
			}
		}

		void OnEndShuffling()
		{
			Debug.Log ("END SHUFFLE");
			isClickedAlready = false;
		}

		void PlayAnimation()
		{

			// The static flag lets only the first card that gets here start the shared shuffle,
			// but every card subscribes, so each card opens for picking when the shuffle ends.
			if(!playonce)
			{
				playonce=!playonce;
				rewardParent.GetComponent<ShuffleItems>().StartAnimation();
			}
			rewardParent.GetComponent<ShuffleItems>().onEndAnimation+=OnEndShuffling;
		}

		void StopAnimation()
		{
			rewardParent.GetComponent<ShuffleItems>().StopAnimation();
		}

		private int QuantitySetter(int index)
		{
			// Maps an index through rewardItems to a stack size; food, tokens and energy refills
			// get 1.
			switch(RewardManagerConstants.rewardItems[index])
			{
			case RewardManagerConstants.REWARD_ITEMS.COINS_100: return 100;
			case RewardManagerConstants.REWARD_ITEMS.COINS_1000: return 1000;
			case RewardManagerConstants.REWARD_ITEMS.COINS_5000: return 5000;
			case RewardManagerConstants.REWARD_ITEMS.COINS_10000: return 10000;
				
			case RewardManagerConstants.REWARD_ITEMS.RUBIES_5: return 5;
			case RewardManagerConstants.REWARD_ITEMS.RUBIES_25: return 25;
			case RewardManagerConstants.REWARD_ITEMS.RUBIES_10: return 10;
			case RewardManagerConstants.REWARD_ITEMS.RUBIES_50: return 50;
			case RewardManagerConstants.REWARD_ITEMS.RUBIES_100: return 100;
				
			default: return 1;
			}	
		}
		
	}
}
