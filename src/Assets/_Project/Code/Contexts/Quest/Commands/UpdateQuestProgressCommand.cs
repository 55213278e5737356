/*
 * When a quest stage is won, this command marks it completed (value 2) in the shared progress
 * table, indexed by region and stage. It then unlocks the next stage with value 1. After the last
 * stage of a region, it instead moves to stage 0 of the next region, sets that entry to 3 and
 * flags the world map to show. Replaying an already completed stage changes nothing. On a first
 * completion, while online and past the tutorial, it also fetches the user's achievements
 * asynchronously. The success callback earns "FirstBattle" if the list lacks it.
 */
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using com.shephertz.app42.paas.sdk.csharp.achievement;
using strange.extensions.command.impl;
using UnityEngine;

namespace zalsario
{
    public class UpdateQuestProgressCommand : Command
    {
        public UpdateQuestProgressCommand()
        {
            //nothing
        }

        [Inject]
        public IQuestConfig questConfig { get; set; }

        [Inject]
        public IQuestManager questManager { get; set; }

        [Inject("Networking")]
        public INetworking networking { get; set; }

        [Inject]
        public IPlayer player { get; set; }

        [Inject]
        public IGameSettingsModel gameSettings { get; set; }

        [Inject]
        public IRoutineRunner routineRunner { get; set; }

        public override void Execute()
        {
            Debug.Log("updating quest progress");
            // A stage already at 2 is skipped entirely, including the achievement fetch.
            if (questConfig.progress[questManager.currentRegion][questManager.currentStage] != 2)
            {
                // Local copies let the advance below move forward without changing the quest
                // manager's current position.
                int region = questManager.currentRegion;
                int stage = questManager.currentStage;
                
                if(networking.isConnected && gameSettings.isTutorialFinished)
                {
                    networking.GetUserAchievements(GetUserAchievementsSuccess, GetUserAchievementsFailed);
                }
				
				        

                questConfig.progress[region][stage] = 2;
                if (region < questConfig.progress.Length && stage < questConfig.progress[region].Length)
                {
                    stage++;
                    // For example, in a region with 5 stages, finishing stage 4 makes stage 5,
                    // which equals the length, so play moves to the next region. Finishing stage 2
                    // instead sets stage 3 to 1.
                    if (stage == questConfig.progress[region].Length) {
                        region++;
                        // After the last region, nothing further is unlocked.
                        if (region < questConfig.progress.Length)
                        {
                            stage = 0;
                            questManager.isShowingWorld = true;
                            questConfig.progress[region][stage] = 3;
                            if (questConfig.progress[region][stage] == 3)
                            {
                                //show world map without explosion
                                questManager.isShowingWorldAfterBattle = false;
                            }
                            else
                            {
                                //show world map with explosion
                                questManager.isShowingWorldAfterBattle = true;
                            }
                        }else{
                            //done
                        }
                    }else{
                        questConfig.progress[region][stage] = 1;
                    }
                }
                else
                {
                    //done
                }
            }
        }
		
		private void GetUserAchievementsSuccess(string result, object data)
		{	
			bool firstBattle = false;
			// The success data is cast to the SDK's Achievement list, and names are compared
			// exactly.
			IList<Achievement> list = (IList<Achievement>)data;
			for(int i=0; i<list.Count; i++)
			{
				if(list[i].GetName() == "FirstBattle")
				{	
					firstBattle = true;
					break;
				}
			}
			
			if(!firstBattle)
			{
				networking.EarnAchievement("FirstBattle", "ZalsaRioTutorial");	
			}
		}
		
		private void GetUserAchievementsFailed(string result, object data)
		{
			// A failed fetch only logs the result, so "FirstBattle" is not earned for this
			// completion.
			switch(result)
			{			
				default:
					Debug.Log(result);
				break;
			}
		}
    }
}
