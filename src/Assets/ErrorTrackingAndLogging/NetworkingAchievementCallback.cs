/*
 * Turns App42 responses into a string result plus an event. Successes raise
 * OnNetworkingAchievementSuccess with the response text and object, and failures raise
 * OnNetworkingAchievementFailed. The latest text also stays in result so getResult can read it.
 */
namespace AssemblyCSharp
{
    using com.shephertz.app42.paas.sdk.csharp;
    using UnityEngine;
    using com.shephertz.app42.paas.sdk.csharp.storage;
    public class NetworkingAchievementCallback : App42CallBack
    {
    
        /// <summary>
        /// Holds the last outcome text and stays empty until the first response or exception
        /// arrives.
        /// </summary>
        private string result = string.Empty;

        public delegate void ResultHandler(string resultString, System.Object achievement);
        public event ResultHandler OnNetworkingAchievementSuccess;
        public event ResultHandler OnNetworkingAchievementFailed;

        public void OnSuccess(object achievement)
        {
            result = achievement.ToString();

            // Only storage responses get their documents logged, one id and JSON body per entry;
            // other response types go straight to the event.
            if (achievement is Storage)
            {
                Storage json = (Storage)achievement;
                Debug.Log("Storage Response : " + json);

                System.Collections.Generic.IList<Storage.JSONDocument> jsonDocList = json.GetJsonDocList();
                for (int i = 0; i < json.GetJsonDocList().Count; i++)
                {
                    Debug.Log("ObjectId is : " + jsonDocList[i].GetDocId());
                    Debug.Log("jsonDoc is : " + jsonDocList[i].GetJsonDoc());
                }
            }
            OnNetworkingAchievementSuccess(result, achievement);
        }

        public void OnException(System.Exception e)
        {
            result = e.ToString();
            App42Exception App42Ex = (App42Exception)e;
            int appErrorCode = App42Ex.GetAppErrorCode();//For Getting Application Specific ErrorCode
            // Error code 4805 replaces the full exception text with just "4805", so listeners can
            // match it by value; any other code keeps the e.ToString() text.
            switch (appErrorCode)
            {
                case 4805:
                    {
                        result = 4805.ToString();
                        break;
                    }
            }
            OnNetworkingAchievementFailed(result, e);
        }
        public string getResult()
        {
            return result;
        }
    }
}
