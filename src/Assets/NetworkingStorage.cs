/*
 * Wraps an App42 storage service bound to one database, whose name comes from Constant at
 * construction, so callers pass only collection names, keys, ids, JSON and queries. Every request
 * method first runs ValidateStorageCallback, which only logs when the callback has zero handlers
 * or more than one, then forwards to the service with the stored database name. SetGeoTag and
 * SetSelectKeys hand settings to the service without a callback and skip that check.
 */
using UnityEngine;
using System.Collections.Generic;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;
using AssemblyCSharp;

public class NetworkingStorage
{
	private StorageService storageService;
	/// <summary>
	/// Read once from a new Constant in either constructor and sent as the database on every
	/// request.
	/// </summary>
	private string dbName;
	
	/// <summary>
	/// The default adminKey leaves the admin key unset; the database name is loaded after the
	/// service is built.
	/// </summary>
	public NetworkingStorage (ServiceAPI serviceAPI, string adminKey = "")
	{
		storageService = serviceAPI.BuildStorageService ();
		if (adminKey != string.Empty) {
			storageService.SetAdminKey (adminKey);
		}
		Constant c = new Constant ();
		
		dbName = c.dbName;
	}
	
	/// <summary>
	/// Same setup, but the service comes from the static App42API setup.
	/// </summary>
	public NetworkingStorage (string adminKey = "")
	{
		storageService = App42API.BuildStorageService ();
		if (adminKey != string.Empty) {
			storageService.SetAdminKey (adminKey);
		}
		Constant c = new Constant ();
		
		dbName = c.dbName;
	}
	
	public void SetSessionId (string newSessionId)
	{
		storageService.SetSessionId (newSessionId);
	}
	
	// metodos insert-find-update-delete
	public void InsertJSONDocument (string collectionName, string json, NetworkingStorageCallback callBack)
	{
		// The check only logs, so the insert is sent even when no handler is attached.
		ValidateStorageCallback (callBack);
		storageService.InsertJSONDocument (dbName, collectionName, json, callBack);
	}
	
	public void FindAllDocuments (string collectionName, NetworkingStorageCallback callBack)
	{
		ValidateStorageCallback (callBack);
		storageService.FindAllDocuments (dbName, collectionName, callBack);
	}
	
	
	public void FindAllCollections (NetworkingStorageCallback callBack)
	{
		ValidateStorageCallback (callBack);
		storageService.FindAllCollections (dbName, callBack);
	}
	
	
	public void FindDocumentById (string collectionName, string docId, NetworkingStorageCallback callBack)
	{
		ValidateStorageCallback (callBack);
		storageService.FindDocumentById (dbName, collectionName, docId, callBack);
	}
	
	public void FindDocumentByKeyValue (string collectionName, string key, string val, NetworkingStorageCallback callBack)
	{
		ValidateStorageCallback (callBack);
		storageService.FindDocumentByKeyValue (dbName, collectionName, key, val, callBack);
	}
	
	/// <summary>
	/// Overload for values that are not strings; the object goes to the service unchanged.
	/// </summary>
	public void FindDocumentByKeyValue (string collectionName, string key, object val, NetworkingStorageCallback callBack)
	{
		
		ValidateStorageCallback (callBack);
		storageService.FindDocumentByKeyValue (dbName, collectionName, key, val, callBack);
	}
	
	public void UpdateDocumentByKeyValue (string collectionName, string key, string val, string newJson, NetworkingStorageCallback callBack)
	{
		
		ValidateStorageCallback (callBack);
		storageService.UpdateDocumentByKeyValue (dbName, collectionName, key, val, newJson, callBack);
		
	}
	
	public void UpdateDocumentByDocId (string collectionName, string docId, string newJson, NetworkingStorageCallback callBack)
	{
		
		ValidateStorageCallback (callBack);
		storageService.UpdateDocumentByDocId (dbName, collectionName, docId, newJson, callBack);
	}
	
	public void DeleteDocumentById (string collectionName, string docId, NetworkingStorageCallback callBack)
	{
		
		ValidateStorageCallback (callBack);
		storageService.DeleteDocumentById (dbName, collectionName, docId, callBack);
	}
	
	public void DeleteDocumentsByKeyValue (string collectionName, string key, string val, NetworkingStorageCallback callBack)
	{
		
		ValidateStorageCallback (callBack);
		storageService.DeleteDocumentsByKeyValue (dbName, collectionName, key, val, callBack);
	}
	
	public void DeleteAllDocuments (string collectionName, NetworkingStorageCallback callBack)
	{
		
		ValidateStorageCallback (callBack);
		storageService.DeleteAllDocuments (dbName, collectionName, callBack);
	}
	
	public void FindAllDocumentsCount (string collectionName, NetworkingStorageCallback callBack)
	{
		
		ValidateStorageCallback (callBack);
		storageService.FindAllDocumentsCount (dbName, collectionName, callBack);
	}
	
	/// <summary>
	/// max and offSet are forwarded to the service unchanged.
	/// </summary>
	public void FindAllDocuments (string collectionName, int max, int offSet, NetworkingStorageCallback callBack)
	{
		
		ValidateStorageCallback (callBack);
		storageService.FindAllDocuments (dbName, collectionName, max, offSet, callBack);
	}
	
	/// <summary>
	/// Passes the geo tag to the service without a callback or a handler check.
	/// </summary>
	public void SetGeoTag (GeoTag gp)
	{
		
		storageService.SetGeoTag (gp);
	}
	
	public void FindDocumentsByLocation (string collectionName, GeoQuery query, NetworkingStorageCallback callBack)
	{
		
		ValidateStorageCallback (callBack);
		storageService.FindDocumentsByLocation (dbName, collectionName, query, callBack);
	}
	
	/// <summary>
	/// Like SetGeoTag, only hands a setting to the service and needs no callback.
	/// </summary>
	public void SetSelectKeys (HashSet<string> selectKeys)
	{
		storageService.SetSelectKeys (selectKeys);
	}
	
	public void FindDocumentsByQuery (string collectionName, Query query, NetworkingStorageCallback callBack)
	{
		
		ValidateStorageCallback (callBack);
		storageService.FindDocumentsByQuery (dbName, collectionName, query, callBack);
	}
	
	/// <summary>
	/// Takes the same arguments as UpdateDocumentByKeyValue but forwards them to
	/// SaveOrUpdateDocumentByKeyValue.
	/// </summary>
	public void SaveOrUpdateDocumentByKeyValue (string collectionName, string key, string val, string newJson, NetworkingStorageCallback callBack)
	{
		
		ValidateStorageCallback (callBack);
		storageService.SaveOrUpdateDocumentByKeyValue (dbName, collectionName, key, val, newJson, callBack);
		
	}
	
	/// <summary>
	/// Reads the handler list through NetworkingStorageCallback.GetInvocationList, which returns an
	/// empty array when no handler is attached. Zero handlers or more than one only produce an
	/// error log. For example, two subscribed handlers give Length 2, the message reports 2, and
	/// the request still goes ahead. Callers must keep exactly one handler per callback object
	/// themselves.
	/// </summary>
	private void ValidateStorageCallback (NetworkingStorageCallback callBack)
	{
		var delegates = callBack.GetInvocationList ();
		if (delegates.Length == 0) {
			Debug.LogError ("No callback attached to the storage callback");
		} else if (delegates.Length > 1) {
			Debug.LogError ("More than one callback exists (should be only one), current number of callbacks assigned are: " + delegates.Length);
		}
		
	}
}
