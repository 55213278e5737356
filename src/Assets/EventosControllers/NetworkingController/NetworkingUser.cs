/*
 * Wraps the App42 user service so that the most recent request can be sent again. Each public
 * request method first clears the retry fields, then stores its arguments, its callback and a
 * UserServiceCall kind, and forwards them to the shared UserService. Retry switches on that kind
 * and repeats the matching service call with the stored values and the same callback. For a
 * delete, Retry also rebuilds the permanent-delete header. NetworkingUserCallback turns the SDK's
 * success or exception notice into a message string plus a payload for subscribers of
 * OnNetworkingUserFinished, and keeps a copy of that message for getResult.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.user;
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
    /// Passed to every UserService request and kept for Retry, so the same subscribers see both the
    /// original result and any retried result.
    /// </summary>
    public class NetworkingUserCallback : App42CallBack
    {

        /// <summary>
        /// The second argument is a User, a list of users or another response object on success,
        /// and the Exception itself on failure.
        /// </summary>
        public delegate void ResultHandler(string resultString, object user);


        public event ResultHandler OnNetworkingUserFinished;

        /// <summary>
        /// Holds the text of the latest outcome: the response's string form on success, or the full
        /// exception text on failure.
        /// </summary>
        private string result = string.Empty;


        public void OnSuccess(object user)
        {
            try
            {
                // A single User response is stored as its own string form.
                if (user is User)
                {
                    User userObj = (User)user;
                    result = userObj.ToString();
                    User.Profile profile = userObj.GetProfile();
                    if (profile != null)
                    {
                    }
                }
                else
                {
                    // The as-cast yields null for a payload that is not an IList<User>, which
                    // falls back to the payload's ToString. For a list, only the first user's text
                    // becomes result; for example, with three users, result describes the first
                    // while the full list is still passed to subscribers. An empty list makes
                    // userList[0] throw ArgumentOutOfRangeException, which the App42Exception
                    // catch does not handle.
                    IList<User> userList = user as IList<User>;
                    result = userList != null ? userList[0].ToString() : user.ToString();
                }
                // Unlike the upload callback, result is assigned before the event fires, so
                // getResult matches the message that subscribers receive.
                OnNetworkingUserFinished(result, user);
            }
            catch (App42Exception ex)
            {
                // Keeps the full exception text for getResult, while subscribers get only
                // ex.Message.
                result = ex.ToString();
                Debug.Log("App42Exception : " + ex);
                OnNetworkingUserFinished.Raise(ex.Message, user);
            }
        }


        public void OnException(Exception e)
        {
            result = e.ToString();
            Debug.Log("Exception : " + e);
            // The exception is passed as the payload, so handlers must check whether it is a User,
            // a list or an Exception before using it.
            OnNetworkingUserFinished.Raise(e.Message, e);
        }


        /// <summary>
        /// Returns the text of the last outcome, or the empty string before any outcome.
        /// </summary>
        public string getResult()
        {
            return result;
        }

        /// <summary>
        /// The subscriber count is returned as a string, and "0" when the event has no handlers.
        /// </summary>
        public string GetInvocationListLength()
        {
            if (OnNetworkingUserFinished != null)
                return OnNetworkingUserFinished.GetInvocationList().Length + "";
            else
                return "0";
        }

    }
}


/// <summary>
/// Every request and retry goes through one UserService and one set of retry fields, so only the
/// latest request on an instance can be replayed.
/// </summary>
public class NetworkingUser
{
    /// <summary>
    /// The paged and role-based variants have their own members, so Retry can call the matching
    /// overload. Each of the 22 members has a case in Retry.
    /// </summary>
    private enum UserServiceCall
    {
        CREATE_USER,
        GET_USER,
        GET_ALL_USERS,
        UPDATE_EMAIL,
        DELETE_USER,
        AUTHENTICATE_USER,
        CHANGE_PASSWORD,
        LOCK_USER,
        UNLOCK_USER,
        GET_LOCKED_USERS,
        GET_ALL_USERS_PAGING,
        GET_ALL_USERS_COUNT,
        RESET_PASSWORD_VIA_EMAIL,
        LOGOUT,
        GET_LOCKED_USERS_COUNT,
        GET_USER_BY_EMAIL,
        GET_LOCKED_USERS_PAGING,
        CREATE_UPDATE_PROFILE,
        CREATE_USER_WITH_ROLES,
        ASSIGN_ROLES,
        GET_USER_ROLES,
        REVOKE_ALL_ROLES,
    }

    /// <summary>
    /// Shared by every request and retry, including any admin key, session id and meta headers set
    /// on it.
    /// </summary>
    private UserService userService;

    // Variables needed to retry service calls
    private string retryUserName;
    private string retryPassword;
    private string retryOldPassword;
    private string retryEmailId;
    /// <summary>
    /// Stored so that a retried delete sets the same deletePermanent header as the original one.
    /// </summary>
    private bool retryDeletePermanently;
    /// <summary>
    /// Reset to -1 by ResetRetryVariables; only the two paged requests store real values in these
    /// fields.
    /// </summary>
    private int retryMax;
    private int retryOffSet;
    /// <summary>
    /// The session passed to Logout. It is kept apart from the service session set through
    /// SetSessionId.
    /// </summary>
    private string retrySessionId;
    private User retryCreateUserObj;
    private IList<string> retryRoleList;
    private NetworkingUserCallback retryCallback;
    /// <summary>
    /// Not cleared by ResetRetryVariables; each request method overwrites it.
    /// </summary>
    private UserServiceCall lastServiceCall;

    /// <summary>
    /// Builds the service from the given ServiceAPI and applies the admin key only when it is
    /// non-empty.
    /// </summary>
    public NetworkingUser(ServiceAPI serviceAPI, string adminKey = "")
    {
        userService = serviceAPI.BuildUserService();
        if (adminKey != string.Empty)
        {
            userService.SetAdminKey(adminKey);
        }
    }

    /// <summary>
    /// Same as the constructor above, but builds the service through the static App42API entry
    /// point instead of a ServiceAPI instance.
    /// </summary>
    public NetworkingUser(string adminKey = "")
    {
        userService = App42API.BuildUserService();
        if (adminKey != string.Empty)
        {
            userService.SetAdminKey(adminKey);
        }
    }

    /// <summary>
    /// Sets the session on the shared service, so it applies to later requests and to Retry.
    /// </summary>
    public void SetSessionId(string newSessionId)
    {
        userService.SetSessionId(newSessionId);
    }

    public string GetSessionId()
    {
        return userService.GetSessionId();
    }

    /// <summary>
    /// Exposes the shared service, so settings made through it also affect every request sent by
    /// this wrapper.
    /// </summary>
    public UserService GetUserService()
    {
        return userService;
    }

    /// <summary>
    /// Replays the last request with the stored fields and retryCallback. If no request method has
    /// run yet, lastServiceCall holds its default, CREATE_USER.
    /// </summary>
    public void Retry()
    {
        switch (lastServiceCall)
        {
        case UserServiceCall.CREATE_USER:
            userService.CreateUser(retryUserName, retryPassword, retryEmailId, retryCallback);
            break;
        case UserServiceCall.GET_USER:
            userService.GetUser(retryUserName, retryCallback);
            break;
        case UserServiceCall.GET_ALL_USERS:
            userService.GetAllUsers(retryCallback);
            break;
        case UserServiceCall.UPDATE_EMAIL:
            userService.UpdateEmail(retryUserName, retryEmailId, retryCallback);
            break;
        case UserServiceCall.DELETE_USER:
            // The delete headers are rebuilt on retry just as in DeleteUser, so the retried delete
            // keeps the same permanent or non-permanent mode.
            if (retryDeletePermanently == true)
            {
                Dictionary<string, string> otherMetaHeaders = new Dictionary<string, string>();
                otherMetaHeaders.Add("deletePermanent", "true");
                userService.SetOtherMetaHeaders(otherMetaHeaders);
            }
            else
            {
                Dictionary<string, string> otherMetaHeaders = new Dictionary<string, string>();
                userService.SetOtherMetaHeaders(otherMetaHeaders);
            }
            userService.DeleteUser(retryUserName, retryCallback);
            break;
        case UserServiceCall.AUTHENTICATE_USER:
            userService.Authenticate(retryUserName, retryPassword, retryCallback);
            break;
        case UserServiceCall.CHANGE_PASSWORD:
            userService.ChangeUserPassword(retryUserName, retryOldPassword, retryPassword, retryCallback);
            break;
        case UserServiceCall.LOCK_USER:
            userService.LockUser(retryUserName, retryCallback);
            break;
        case UserServiceCall.UNLOCK_USER:
            userService.UnlockUser(retryUserName, retryCallback);
            break;
        case UserServiceCall.GET_LOCKED_USERS:
            userService.GetLockedUsers(retryCallback);
            break;
        case UserServiceCall.GET_ALL_USERS_PAGING:
            // Uses the stored max and offset, so a retry asks for the same page.
            userService.GetAllUsers(retryMax, retryOffSet, retryCallback);
            break;
        case UserServiceCall.GET_ALL_USERS_COUNT:
            userService.GetAllUsersCount(retryCallback);
            break;
        case UserServiceCall.RESET_PASSWORD_VIA_EMAIL:
            userService.ResetUserPassword(retryUserName, retryCallback);
            break;
        case UserServiceCall.LOGOUT:
            // Logs out the stored session, not whatever session the service currently holds.
            userService.Logout(retrySessionId, retryCallback);
            break;
        case UserServiceCall.GET_LOCKED_USERS_COUNT:
            userService.GetLockedUsersCount(retryCallback);
            break;
        case UserServiceCall.GET_USER_BY_EMAIL:
            userService.GetUserByEmailId(retryEmailId, retryCallback);
            break;
        case UserServiceCall.GET_LOCKED_USERS_PAGING:
            userService.GetLockedUsers(retryMax, retryOffSet, retryCallback);
            break;
        case UserServiceCall.CREATE_UPDATE_PROFILE:
            userService.CreateOrUpdateProfile(retryCreateUserObj, retryCallback);
            break;
        case UserServiceCall.CREATE_USER_WITH_ROLES:
            userService.CreateUser(retryUserName, retryPassword, retryEmailId, retryRoleList, retryCallback);
            break;
        case UserServiceCall.ASSIGN_ROLES:
            userService.AssignRoles(retryUserName, retryRoleList, retryCallback);
            break;
        case UserServiceCall.GET_USER_ROLES:
            userService.GetRolesByUser(retryUserName, retryCallback);
            break;
        case UserServiceCall.REVOKE_ALL_ROLES:
            userService.RevokeAllRoles(retryUserName, retryCallback);
            break;
        // Every named member has a case, so this warning only appears for a value outside the
        // enum.
        default:
            Debug.LogWarning("user service Retry: undefined service call: " + lastServiceCall);
            break;
        }
    }

    ////////////////////////////////////////////////////////////////////////////////
    //																			 //
    //              APP42 USER API CALL  FUNCTIONS               				 //
    //																			 //
    ////////////////////////////////////////////////////////////////////////////////


    public void CreateUser(string userName, string password, string emailId, NetworkingUserCallback callBack)
    {
        // Clearing the fields first means that a value from an earlier request does not remain
        // next to this request's arguments. For example, retryOldPassword from a
        // ChangeUserPassword is emptied here.
        ResetRetryVariables();

        retryUserName = userName;
        retryPassword = password;
        retryEmailId = emailId;
        retryCallback = callBack;
        lastServiceCall = UserServiceCall.CREATE_USER;

        userService.CreateUser(retryUserName, retryPassword, retryEmailId, retryCallback);
    }

    public void GetUser(string userName, NetworkingUserCallback callBack)
    {
        ResetRetryVariables();

        retryUserName = userName;
        retryCallback = callBack;
        lastServiceCall = UserServiceCall.GET_USER;

        userService.GetUser(retryUserName, retryCallback);
    }


    public void GetAllUsers(NetworkingUserCallback callBack)
    {
        ResetRetryVariables();

        retryCallback = callBack;
        lastServiceCall = UserServiceCall.GET_ALL_USERS;

        userService.GetAllUsers(retryCallback);
    }
    /// <summary>
    /// Retry for this kind reads retryUserName and retryEmailId, which are both set below.
    /// </summary>
    public void UpdateEmail(string userName, string emailId, NetworkingUserCallback callBack)
    {
        ResetRetryVariables();

        retryUserName = userName;
        retryEmailId = emailId;
        retryCallback = callBack;
        lastServiceCall = UserServiceCall.UPDATE_EMAIL;

        userService.UpdateEmail(retryUserName, retryEmailId, retryCallback);
    }


    /// <summary>
    /// deletePermanently is optional and defaults to false, which sends no deletePermanent header
    /// entry.
    /// </summary>
    public void DeleteUser(string userName, NetworkingUserCallback callBack, bool deletePermanently = false)
    {
        ResetRetryVariables();

        retryUserName = userName;
        retryCallback = callBack;
        retryDeletePermanently = deletePermanently;
        lastServiceCall = UserServiceCall.DELETE_USER;

        // With permanent delete, the header deletePermanent=true is set on the shared service
        // before the request.
        if (retryDeletePermanently == true)
        {
            Dictionary<string, string> otherMetaHeaders = new Dictionary<string, string>();
            otherMetaHeaders.Add("deletePermanent", "true");
            userService.SetOtherMetaHeaders(otherMetaHeaders);
        }
        else
        {
            // The false branch still calls SetOtherMetaHeaders, with an empty dictionary, so both
            // paths set the headers before DeleteUser.
            Dictionary<string, string> otherMetaHeaders = new Dictionary<string, string>();
            userService.SetOtherMetaHeaders(otherMetaHeaders);
        }
        userService.DeleteUser(retryUserName, retryCallback);
    }
    public void AuthenticateUser(string userName, string password, NetworkingUserCallback callBack)
    {
        ResetRetryVariables();

        retryUserName = userName;
        retryPassword = password;
        retryCallback = callBack;
        lastServiceCall = UserServiceCall.AUTHENTICATE_USER;

        userService.Authenticate(retryUserName, retryPassword, retryCallback);
    }
    /// <summary>
    /// The new password goes into retryPassword, the same field that CreateUser and
    /// AuthenticateUser use. Retry tells them apart by lastServiceCall.
    /// </summary>
    public void ChangeUserPassword(string userName, string oldPassword, string newPassword, NetworkingUserCallback callBack)
    {
        ResetRetryVariables();

        retryUserName = userName;
        retryOldPassword = oldPassword;
        retryPassword = newPassword;
        retryCallback = callBack;
        lastServiceCall = UserServiceCall.CHANGE_PASSWORD;

        userService.ChangeUserPassword(retryUserName, retryOldPassword, retryPassword, retryCallback);
    }

    public void LockUser(string userName, NetworkingUserCallback callBack)
    {
        ResetRetryVariables();

        retryUserName = userName;
        retryCallback = callBack;
        lastServiceCall = UserServiceCall.LOCK_USER;

        userService.LockUser(retryUserName, retryCallback);
    }

    public void UnlockUser(string userName, NetworkingUserCallback callBack)
    {
        ResetRetryVariables();

        retryUserName = userName;
        retryCallback = callBack;
        lastServiceCall = UserServiceCall.UNLOCK_USER;

        userService.UnlockUser(retryUserName, retryCallback);
    }

    public void GetLockedUsers(NetworkingUserCallback callBack)
    {
        ResetRetryVariables();

        retryCallback = callBack;
        lastServiceCall = UserServiceCall.GET_LOCKED_USERS;

        userService.GetLockedUsers(retryCallback);
    }

    /// <summary>
    /// For example, max 10 and offset 20 are stored here, and Retry then asks for that same page of
    /// 10 users starting at offset 20.
    /// </summary>
    public void GetAllUsers(int max, int offSet, NetworkingUserCallback callBack)
    {
        ResetRetryVariables();

        retryMax = max;
        retryOffSet = offSet;
        retryCallback = callBack;
        lastServiceCall = UserServiceCall.GET_ALL_USERS_PAGING;

        userService.GetAllUsers(retryMax, retryOffSet, retryCallback);
    }

    public void GetAllUsersCount(NetworkingUserCallback callBack)
    {
        ResetRetryVariables();

        retryCallback = callBack;
        lastServiceCall = UserServiceCall.GET_ALL_USERS_COUNT;

        userService.GetAllUsersCount(retryCallback);
    }


    public void ResetUserPassword(string userName, NetworkingUserCallback callBack)
    {
        ResetRetryVariables();

        retryUserName = userName;
        retryCallback = callBack;
        lastServiceCall = UserServiceCall.RESET_PASSWORD_VIA_EMAIL;

        userService.ResetUserPassword(retryUserName, retryCallback);
    }

    /// <summary>
    /// The session id to end is stored separately from the service session, so Retry logs out this
    /// exact session again.
    /// </summary>
    public void Logout(string sessionId, NetworkingUserCallback callBack)
    {
        ResetRetryVariables();


        retrySessionId = sessionId;
        retryCallback = callBack;
        lastServiceCall = UserServiceCall.LOGOUT;

        userService.Logout(retrySessionId, retryCallback);
    }

    public void GetLockedUsersCount(NetworkingUserCallback callBack)
    {
        ResetRetryVariables();


        retryCallback = callBack;
        lastServiceCall = UserServiceCall.GET_LOCKED_USERS_COUNT;

        userService.GetLockedUsersCount(retryCallback);
    }

    public void GetUserByEmailId(string emailId, NetworkingUserCallback callBack)
    {
        ResetRetryVariables();


        retryEmailId = emailId;
        retryCallback = callBack;
        lastServiceCall = UserServiceCall.GET_USER_BY_EMAIL;

        userService.GetUserByEmailId(retryEmailId, retryCallback);
    }

    /// <summary>
    /// Paged counterpart of GetLockedUsers. It shares retryMax and retryOffSet with the paged
    /// GetAllUsers.
    /// </summary>
    public void GetLockedUsers(int max, int offSet, NetworkingUserCallback callBack)
    {
        ResetRetryVariables();


        retryMax = max;
        retryOffSet = offSet;
        retryCallback = callBack;
        lastServiceCall = UserServiceCall.GET_LOCKED_USERS_PAGING;

        userService.GetLockedUsers(retryMax, retryOffSet, retryCallback);
    }

    /// <summary>
    /// Only the User object and the callback are stored, and Retry sends the same object again.
    /// </summary>
    public void CreateOrUpdateProfile(User createUserObj, NetworkingUserCallback callBack)
    {
        ResetRetryVariables();


        retryCreateUserObj = createUserObj;
        retryCallback = callBack;
        lastServiceCall = UserServiceCall.CREATE_UPDATE_PROFILE;

        userService.CreateOrUpdateProfile(retryCreateUserObj, retryCallback);
    }

    /// <summary>
    /// Uses CREATE_USER_WITH_ROLES rather than CREATE_USER, so Retry calls the overload that takes
    /// the role list.
    /// </summary>
    public void CreateUser(string userName, string password, string emailId, IList<string> roleList, NetworkingUserCallback callBack)
    {
        ResetRetryVariables();


        retryUserName = userName;
        retryPassword = password;
        retryEmailId = emailId;
        retryRoleList = roleList;
        retryCallback = callBack;
        lastServiceCall = UserServiceCall.CREATE_USER_WITH_ROLES;

        userService.CreateUser(retryUserName, retryPassword, retryEmailId, retryRoleList, retryCallback);
    }

    public void AssignRoles(string userName, IList<string> roleList, NetworkingUserCallback callBack)
    {
        ResetRetryVariables();


        retryUserName = userName;
        retryRoleList = roleList;
        retryCallback = callBack;
        lastServiceCall = UserServiceCall.ASSIGN_ROLES;

        userService.AssignRoles(retryUserName, retryRoleList, retryCallback);
    }
    public void GetRolesByUser(string userName, NetworkingUserCallback callBack)
    {
        ResetRetryVariables();


        retryUserName = userName;
        retryCallback = callBack;
        lastServiceCall = UserServiceCall.GET_USER_ROLES;

        // Passes the parameter rather than retryUserName, but both hold the same value at this
        // point.
        userService.GetRolesByUser(userName, retryCallback);
    }

    public void RevokeAllRoles(string userName, NetworkingUserCallback callBack)
    {
        ResetRetryVariables();


        retryUserName = userName;
        retryCallback = callBack;
        lastServiceCall = UserServiceCall.REVOKE_ALL_ROLES;

        // Same as GetRolesByUser: the parameter is passed directly and equals the stored user
        // name.
        userService.RevokeAllRoles(userName, retryCallback);
    }


    ////////////////////////////////////////////////////////////////////////////////
    //																			 //
    //                     PRIVATE METHODS                      				 //
    //																			 //
    ////////////////////////////////////////////////////////////////////////////////

    private void ResetRetryVariables()
    {
        // Clears the callback, the reference fields and the flag, and sets -1 as the unset marker
        // for paging. lastServiceCall is left as it is, because each caller overwrites it.
        retryCallback = null;
        retryCreateUserObj = null;
        retryDeletePermanently = false;
        retryEmailId = string.Empty;
        retryMax = -1;
        retryOffSet = -1;
        retrySessionId = string.Empty;
        retryOldPassword = string.Empty;
        retryPassword = string.Empty;
        retryRoleList = null;
        retryUserName = string.Empty;
    }
}
