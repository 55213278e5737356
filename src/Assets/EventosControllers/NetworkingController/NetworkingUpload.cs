/*
 * Wraps the App42 upload service so that any request can be sent again. Each public request method
 * stores its arguments, its callback and its kind in fields, then forwards them to the shared
 * UploadService. Retry reads lastServiceCall and sends the same request again with those stored
 * values and the same callback. Only the latest request can be replayed, because every request
 * overwrites what an earlier one stored. NetworkingUploadCallback receives the SDK's success or
 * exception notice, logs the file details, and passes a message and a payload to subscribers of
 * OnNetworkingUploadFinished.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.upload;
using com.shephertz.app42.paas.sdk.csharp.xml;
using JsonFx.Json;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

using App42CallbackExtensions;
using AssemblyCSharp;

namespace AssemblyCSharp
{
    /// <summary>
    /// The object given to UploadService for every request and kept for Retry. The SDK reports
    /// completion through OnSuccess or OnException, and both end by firing
    /// OnNetworkingUploadFinished.
    /// </summary>
    public class NetworkingUploadCallback : App42CallBack
    {

        /// <summary>
        /// On success the second argument is the Upload response; on failure it is the Exception
        /// itself, so handlers must check its type before casting.
        /// </summary>
        public delegate void ResultHandler(string resultString, object upload);


        public event ResultHandler OnNetworkingUploadFinished;

        /// <summary>
        /// OnSuccess does not assign this field. A success event therefore carries its current
        /// value: empty on a new callback, or the text of an earlier failure if this callback
        /// object is reused.
        /// </summary>
        private string result = string.Empty;

        public void OnSuccess(object upload)
        {
            try
            {
                // The payload must be an Upload. An InvalidCastException is not an App42Exception,
                // so the catch below does not handle it and it leaves the method.
                Upload uploadObj = (Upload)upload;
                IList<Upload.File> fileList = uploadObj.GetFileList();
                int fileCount = fileList.Count;
                // Logs every returned file. An empty list logs nothing, but the event below still
                // fires.
                for (int i = 0; i < fileCount; i++)
                {
                    App42Log.Console("fileName is " + fileList[i].GetName());
                    App42Log.Console("fileType is " + fileList[i].GetType());
                    App42Log.Console("fileUrl is " + fileList[i].GetUrl());
                    App42Log.Console("TinyUrl Is  : " + fileList[i].GetTinyUrl());
                    App42Log.Console("fileDescription is " + fileList[i].GetDescription());
                }
                // Invoked directly, unlike the failure paths, which go through the Raise
                // extension.
                OnNetworkingUploadFinished(result, upload);
            }
            catch (App42Exception ex)
            {
                // getResult keeps the full exception text, while subscribers receive only
                // ex.Message.
                result = ex.ToString();
                Debug.Log("App42Exception : " + ex);
                OnNetworkingUploadFinished.Raise(ex.Message, upload);
            }
        }


        public void OnException(Exception e)
        {
            result = e.ToString();
            Debug.Log("Exception : " + e);
            // Passes the exception in place of an Upload, so a handler that casts straight to
            // Upload breaks on this path.
            OnNetworkingUploadFinished.Raise(e.Message, e);
        }


        /// <summary>
        /// Returns the last stored failure text, or the empty string if no failure has occurred.
        /// </summary>
        public string getResult()
        {
            return result;
        }

        /// <summary>
        /// The handler count is returned as a string, and "0" when nothing is subscribed.
        /// </summary>
        public string GetInvocationListLength()
        {
            if (OnNetworkingUploadFinished != null)
                return OnNetworkingUploadFinished.GetInvocationList().Length + "";
            else
                return "0";
        }

        /// <summary>
        /// Fires the event with no request behind it and a null payload, so handlers also need to
        /// accept null.
        /// </summary>
        public void RaiseOnUploadFinished()
        {
            OnNetworkingUploadFinished(string.Empty, null);
        }
    }
}


/// <summary>
/// Every request goes through one UploadService and one set of retry fields, so overlapping
/// requests on one instance overwrite each other's retry state.
/// </summary>
public class NetworkingUpload
{
    /// <summary>
    /// Records which request Retry must replay. Each of the 8 members has a case in Retry.
    /// </summary>
    private enum UploadServiceCall
    {
        UPLOAD_FILE,
        UPLOAD_FILE_FOR_USER,
        GET_FILE_BY_NAME,
        GET_FILE_BY_USER,
        GET_ALL_FILES,
        REMOVE_FILE_BY_USER,
        REMOVE_FILE_BY_NAME,
        REMOVE_ALL_FILES,
    }

    /// <summary>
    /// Built once in the constructor. Requests and retries share its admin key and session id.
    /// </summary>
    private UploadService uploadService;


    // Variables needed to retry service calls
    private string retryFileName;
    private string retryFileDesc;
    private string retryLocalPath;
    private string retryFileType;
    private string retryUserName;
    private int retryMax;
    private int retryOffSet;
    private NetworkingUploadCallback retryCallback;
    /// <summary>
    /// Until a request method runs, this holds the enum default UPLOAD_FILE, the member with value
    /// 0.
    /// </summary>
    private UploadServiceCall lastServiceCall;

    /// <summary>
    /// The admin key defaults to the empty string, and only a non-empty key is applied to the
    /// service.
    /// </summary>
    public NetworkingUpload(ServiceAPI serviceAPI, string adminKey = "")
    {
        uploadService = serviceAPI.BuildUploadService();
        if (adminKey != string.Empty)
        {
            uploadService.SetAdminKey(adminKey);
        }
    }

    /// <summary>
    /// Applies to the shared service, so it affects later requests and later Retry calls alike.
    /// </summary>
    public void SetSessionId(string newSessionId)
    {
        uploadService.SetSessionId(newSessionId);
    }

    /// <summary>
    /// Replays the last request using the stored fields and retryCallback, so the same handlers
    /// fire again for the retried result.
    /// </summary>
    public void Retry()
    {
        switch (lastServiceCall)
        {
        case UploadServiceCall.UPLOAD_FILE:
            uploadService.UploadFile(retryFileName, retryLocalPath, retryFileType, retryFileDesc, retryCallback);
            break;
        case UploadServiceCall.UPLOAD_FILE_FOR_USER:
            uploadService.UploadFileForUser(retryFileName, retryUserName, retryLocalPath, retryFileType, retryFileDesc, retryCallback);
            break;
        case UploadServiceCall.GET_ALL_FILES:
            uploadService.GetAllFiles(retryCallback);
            break;
        case UploadServiceCall.REMOVE_FILE_BY_USER:
            uploadService.RemoveFileByUser(retryFileName, retryUserName, retryCallback);
            break;
        case UploadServiceCall.REMOVE_FILE_BY_NAME:
            uploadService.RemoveFileByName(retryFileName, retryCallback);
            break;
        case UploadServiceCall.REMOVE_ALL_FILES:
            uploadService.RemoveAllFiles(retryCallback);
            break;
        case UploadServiceCall.GET_FILE_BY_NAME:
            uploadService.GetFileByName(retryFileName, retryCallback);
            break;
        case UploadServiceCall.GET_FILE_BY_USER:
            uploadService.GetFileByUser(retryFileName, retryUserName, retryCallback);
            break;
            
        default:
            break;
        }
    }

    ////////////////////////////////////////////////////////////////////////////////
    //																			 //
    //              APP42 UPLOAD API CALL  FUNCTIONS               				 //
    //																			 //
    ////////////////////////////////////////////////////////////////////////////////


    public void UploadFile(string fileName, string fileDesc, string localPath, string fileType, NetworkingUploadCallback callBack)
    {
        // Clears the stored strings so that a value from an earlier request cannot leak into this
        // one. The callback and lastServiceCall are set just below.
        ResetRetryVariables();

        retryFileName = fileName;
        retryFileDesc = fileDesc;
        retryLocalPath = localPath;
        retryFileType = fileType;
        retryCallback = callBack;
        lastServiceCall = UploadServiceCall.UPLOAD_FILE;

        // The public order is name, description, path, type, but the service takes name, path,
        // type, description, so the arguments are reordered here.
        uploadService.UploadFile(retryFileName, retryLocalPath, retryFileType, retryFileDesc, retryCallback);
    }

    public void UploadFileForUser(string fileName, string userName, string localPath, string fileType, string fileDesc, NetworkingUploadCallback callBack)
    {
        ResetRetryVariables();

        retryFileName = fileName;
        retryUserName = userName;
        retryLocalPath = localPath;
        retryFileType = fileType;
        retryFileDesc = fileDesc;
        retryCallback = callBack;
        lastServiceCall = UploadServiceCall.UPLOAD_FILE_FOR_USER;

        // Uses the same order as the service call, with the user name in second place.
        uploadService.UploadFileForUser(retryFileName, retryUserName, retryLocalPath, retryFileType, retryFileDesc, retryCallback);
    }

    /// <summary>
    /// Unlike the upload methods, this does not reset the fields first. Values it does not set keep
    /// their earlier contents, but Retry for this kind reads only the file name and callback.
    /// </summary>
    public void GetFileByName(string fileName, NetworkingUploadCallback callBack)
    {
        retryFileName = fileName;
        retryCallback = callBack;
        lastServiceCall = UploadServiceCall.GET_FILE_BY_NAME;

        uploadService.GetFileByName(retryFileName, retryCallback);
    }

    /// <summary>
    /// Retry for this kind reads only the file name, user name and callback, which are all set
    /// here.
    /// </summary>
    public void GetFileByUser(string fileName, string userName, NetworkingUploadCallback callBack)
    {
        retryFileName = fileName;
        retryUserName = userName;
        retryCallback = callBack;
        lastServiceCall = UploadServiceCall.GET_FILE_BY_USER;

        uploadService.GetFileByUser(retryFileName, retryUserName, retryCallback);
    }


    /// <summary>
    /// This request needs no stored argument apart from the callback.
    /// </summary>
    public void GetAllFiles(NetworkingUploadCallback callBack)
    {
        retryCallback = callBack;
        lastServiceCall = UploadServiceCall.GET_ALL_FILES;

        uploadService.GetAllFiles(retryCallback);
    }

    /// <summary>
    /// Sets the same two names that Retry passes to RemoveFileByUser.
    /// </summary>
    public void RemoveFileByUser(string fileName, string userName, NetworkingUploadCallback callBack)
    {
        retryUserName = userName;
        retryFileName = fileName;
        retryCallback = callBack;
        lastServiceCall = UploadServiceCall.REMOVE_FILE_BY_USER;

        uploadService.RemoveFileByUser(retryFileName, retryUserName, retryCallback);
    }

    /// <summary>
    /// Retry for this kind reads only retryFileName and retryCallback.
    /// </summary>
    public void RemoveFileByName(string fileName, NetworkingUploadCallback callBack)
    {
        retryFileName = fileName;
        retryCallback = callBack;
        lastServiceCall = UploadServiceCall.REMOVE_FILE_BY_NAME;

        uploadService.RemoveFileByName(retryFileName, retryCallback);
    }


    //  RemoveAllFiles

    public void RemoveAllFiles(NetworkingUploadCallback callBack)
    {
        // As with GetAllFiles, only the callback and the request kind are stored.
        retryCallback = callBack;
        lastServiceCall = UploadServiceCall.REMOVE_ALL_FILES;

        uploadService.RemoveAllFiles(retryCallback);
    }


    ////////////////////////////////////////////////////////////////////////////////
    //																			 //
    //                     PRIVATE METHODS                      				 //
    //																			 //
    ////////////////////////////////////////////////////////////////////////////////

    private void ResetRetryVariables()
    {
        // Resets only the string fields; the callback, lastServiceCall and the integer fields are
        // left unchanged.
        retryFileName = string.Empty;
        retryFileDesc = string.Empty;
        retryLocalPath = string.Empty;
        retryFileType = string.Empty;
        retryUserName = string.Empty;
    }


}
