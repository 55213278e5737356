using UnityEngine;

using SimpleJSON;
using AssemblyCSharp;

public class NetworkingBackendTester : Singleton<NetworkingBackendTester> 
{
	private zalsario.Networking netControllerInstance;
	
	private NetworkingBackend netBackendService; // our networking backend service
	private NetworkingBackendCallback netBackendCallback; // callback used by our backend
	
	private string netResult = string.Empty; // result of our network call
	
	private bool isLoggedIn = false;
	private bool isWaitingForResults = false;
	
	// Dropdown menu of servicenames available (defined in NetworkingBackend)
	 GUIContent[] comboBoxList;
	private GUIStyle listStyle = new GUIStyle();
	private GUIComboBox comboBoxControl; // the comboList object
	private Rect comboBoxPlacement = new Rect(0f, 0f, 300f, 30f); // location of the dropdown on the screen
	
	private int oldSelectedItem = -1;
	private bool showModal = false;
	private bool runonce = false;
	
	// tester window
	private Rect windowRectTester = Utilities.CenterRectangle(new Rect(250, 200, 520, 200));
	/// <summary>
	/// This id must not collide with any other GUI window id.
	/// </summary>
	private int testerWindowId = 10000;
	
	// data items used to test the cloud call
	private string editTestParam1 = "param1Val";
	private string editTestParam2 = "param2Val";
	private string editTestParam3 = "param3Val";
	
	// result window
	private bool showResultsWindow = false;
	public static int guiDepth = 1;
	
	protected NetworkingBackendTester()
	{
	}
	
	void Awake()
	{
		netControllerInstance = Singleton<NetworkingGO>.Instance.GetNetworkingInstance();
		// The backend service is fetched only once the initialized event fires, not here. This
		// requires the NetworkingGO singleton to exist by Awake.
		netControllerInstance.OnNetworkingInitialized += HandleOnLoggedIn;
		
	}
	
	// callback when networking has been initialized
	private void HandleOnLoggedIn()
	{
        netBackendService = netControllerInstance.netBackendService;
		netBackendCallback = new NetworkingBackendCallback();	
		
		isLoggedIn = true;
	}
	
	
	// Use this for initialization
	void Start () 
	{
		CreateComboBox();
	}
	
	/*
	 * Create the drop down combo box (similar to a WinForms DropDownBox)
	 * 1. Create a GUIContent array containing all the ServiceNames defined in your Netowrking Backend App42
	 * 2. Create the drop down comboBox (left button) and dropdown (right list)
	 * 3. Assign all
	 * */
	private void CreateComboBox()
	{
		// get all the servicenames in your networking app42
		string[] strNames = NetworkingBackend.ServiceNames;
		int length = strNames.Length;
		comboBoxList = new GUIContent[length];
		for(int i = 0; i < length; i++)
		{
			comboBoxList[i] = new GUIContent(strNames[i]);	
		}
		
		// Setup background
        listStyle.normal.textColor = Color.white;
        listStyle.onHover.background = listStyle.hover.background = new Texture2D(2, 2);
        listStyle.padding.left = listStyle.padding.right = listStyle.padding.top = listStyle.padding.bottom = 4;
		
		// create the GUIContent, holds all the servicenames
		comboBoxControl = new GUIComboBox(comboBoxPlacement, comboBoxList[0], comboBoxList, "button", "box", listStyle);
		
		// tell the GUIComboBox what to do when it has been clicked
		comboBoxControl.OnClick += HandleOnClick;
		// tell the GUIComboBox what to do when an item has been selected
		comboBoxControl.OnSelectedItem += HandleOnSelectedItem;
	}
	
	// Combobox item has been clicked, bring up our backend tester
	void HandleOnSelectedItem ()
	{
		if(!runonce)
		{
			runonce = true;
		}
		
		if(comboBoxControl.SelectedItemIndex != oldSelectedItem && runonce)
		{
			oldSelectedItem = comboBoxControl.SelectedItemIndex;
		}
		
		// Any selection opens the modal, including picking the same item again.
		showModal = true;
		
	}
	
	// Combobox has been clicked
	void HandleOnClick ()
	{
		SortGuiDepth();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnGUI()
	{
		// Nothing is drawn until networking reports it is initialized, or while a backend call is
		// pending. The flag is cleared only in OnFinishedNetworkingBackend, so the whole tester UI
		// stays hidden until a result or an error arrives.
		if(!isLoggedIn || isWaitingForResults)
		{
			return;
		}
		
		GUI.depth = guiDepth;
		
		// Update the position of our Testing dropdown on the UI
		ComputeComboBoxPlacement();
		
		comboBoxControl.SetRect(comboBoxPlacement);
    	comboBoxControl.Show();
		
		if(GUI.Button(new Rect(comboBoxPlacement.x - 50, 0, 50, 30), (showResultsWindow ? "Hide" : "Show")))
		{
			SortGuiDepth();
			showResultsWindow = !showResultsWindow;
		}
		
		if(showResultsWindow)
		{
			DrawResultsWindow();
		}
		
		// tester window
		if(showModal)
		{
			DrawServiceTestWindow();
		}
	}
	
	// The Testing dropdown menu is in the upper right corner on the UI
	// Updates its placement according to the Screen.width of the screen
	void ComputeComboBoxPlacement ()
	{
		// This keeps the dropdown 100 px from the right edge, e.g. a width of 1280 gives x = 1280
		// - 300 - 100 = 880. The Show/Hide button then sits at 830.
		comboBoxPlacement.x = Screen.width - comboBoxPlacement.width - 100;
	}
	
	/*
	 * The Networking Backend has returned a value
	 * Display our result in the TextArea below
	 * */
	private void DrawResultsWindow()
	{
		// The results area is drawn one depth step behind the rest of this tester, and the depth
		// is restored afterwards.
		GUI.depth = guiDepth + 1;
		GUI.TextArea(new Rect(10, 200, Screen.width - 20, 100), netResult);
		GUI.depth = guiDepth;
	}
	
	// Create your Modal Windows here, you can have more than one window open
    private void DrawServiceTestWindow() 
	{
        // The window title comes from the selected service name, so SelectedItemIndex must stay
        // within ServiceNames.
        windowRectTester = GUI.ModalWindow(testerWindowId, windowRectTester, DoCreateTestWindow, NetworkingBackend.ServiceNames[comboBoxControl.SelectedItemIndex]);
    }
	
	/*
	 * We've selected the service we want to test in our dropdown menu (combobox)
	 * Based on the service selected we display a modal dialog box (the windows asking for information)
	 * 
	 * This dialog box allows us to populate values stored in editTest1, 2 and 3
	 * Once the data is populated we click the submit button and post the values to the networking backend
	 */
	private void DoCreateTestWindow(int windowId) 
	{
		// These indices must follow the order of NetworkingBackend.ServiceNames. Any index above 2
		// opens a window with no fields and no Cancel button.
		if(comboBoxControl.SelectedItemIndex == 0) // test basic rpc to backend
		{		
			GUILayout.BeginHorizontal();
			GUILayout.Label("Param1", GUILayout.Width(50));
			editTestParam1 = GUILayout.TextField(editTestParam1);
			GUILayout.EndHorizontal();
			
			GUILayout.BeginHorizontal();
			GUILayout.Label("Param2", GUILayout.Width(50));
			editTestParam2 = GUILayout.TextField(editTestParam2);
			GUILayout.EndHorizontal();
			
			GUILayout.BeginHorizontal();
			GUILayout.Label("Param3", GUILayout.Width(50));
			editTestParam3 = GUILayout.TextField(editTestParam3);
			GUILayout.EndHorizontal();
		
			
			if (GUILayout.Button("Submit"))
			{
				showModal = false;
				// The flag is set before RunBackendCode so that a result delivered during that
				// call still clears it; setting it afterwards would leave the UI hidden.
				isWaitingForResults = true;
				// The results window is forced open so the response is visible when it arrives.
				showResultsWindow = true;
				
				JSONClass dataObj = new JSONClass();
				
				dataObj.Add("Param1", editTestParam1);
				dataObj.Add("Param2", editTestParam2);
				dataObj.Add("Param3", editTestParam3);
				try
				{
					netBackendCallback.OnNetworkingBackendFinished += OnFinishedNetworkingBackend;
					// calls into the Networking Backend (selected service name)
					netBackendService.RunBackendCode(NetworkingBackend.ServiceNames[comboBoxControl.SelectedItemIndex], dataObj, netBackendCallback);
				}
				catch(com.shephertz.app42.paas.sdk.csharp.App42Exception ex)
				{
					// An App42 failure is shown as the result text and unblocks the UI just as a
					// real response would.
					OnFinishedNetworkingBackend(ex.Message, null);
				}
				
				
			}
			
			if (GUILayout.Button("Cancel"))
			{
				showModal = false;
			}
		}
		else if(comboBoxControl.SelectedItemIndex == 1) // test basic rpc to backend
		{
			GUILayout.BeginHorizontal();
			GUILayout.Label("Param1", GUILayout.Width(50));
			editTestParam1 = GUILayout.TextField(editTestParam1);
			GUILayout.EndHorizontal();
			
			GUILayout.BeginHorizontal();
			GUILayout.Label("Param2", GUILayout.Width(50));
			editTestParam2 = GUILayout.TextField(editTestParam2);
			GUILayout.EndHorizontal();
			
			GUILayout.BeginHorizontal();
			GUILayout.Label("Param3", GUILayout.Width(50));
			editTestParam3 = GUILayout.TextField(editTestParam3);
			GUILayout.EndHorizontal();
		
			
			if (GUILayout.Button("Submit"))
			{
				showModal = false;
				isWaitingForResults = true;
				showResultsWindow = true;
				
				JSONClass dataObj = new JSONClass();
				
				dataObj.Add("Param1", editTestParam1);
				dataObj.Add("Param2", editTestParam2);
				dataObj.Add("Param3", editTestParam3);
				try
				{
					netBackendCallback.OnNetworkingBackendFinished += OnFinishedNetworkingBackend;
					// calls into the Networking Backend (selected service name)
					netBackendService.RunBackendCode(NetworkingBackend.ServiceNames[comboBoxControl.SelectedItemIndex], dataObj, netBackendCallback);
				}
				catch(com.shephertz.app42.paas.sdk.csharp.App42Exception ex)
				{
					OnFinishedNetworkingBackend(ex.Message, null);
				}
				
				
			}
			
			if (GUILayout.Button("Cancel"))
			{
				showModal = false;
			}
		}
		else if(comboBoxControl.SelectedItemIndex == 2) // test createplayer network call
		{
			GUILayout.BeginHorizontal();
			GUILayout.Label("Param1", GUILayout.Width(50));
			editTestParam1 = GUILayout.TextField(editTestParam1);
			GUILayout.EndHorizontal();
			
			GUILayout.BeginHorizontal();
			GUILayout.Label("Param2", GUILayout.Width(50));
			editTestParam2 = GUILayout.TextField(editTestParam2);
			GUILayout.EndHorizontal();
			
			GUILayout.BeginHorizontal();
			GUILayout.Label("Param3", GUILayout.Width(50));
			editTestParam3 = GUILayout.TextField(editTestParam3);
			GUILayout.EndHorizontal();
		
			
			if (GUILayout.Button("Submit"))
			{
				showModal = false;
				isWaitingForResults = true;
				showResultsWindow = true;
				
				JSONClass dataObj = new JSONClass();
				
				dataObj.Add("Param1", editTestParam1);
				dataObj.Add("Param2", editTestParam2);
				dataObj.Add("Param3", editTestParam3);
				try
				{
					netBackendCallback.OnNetworkingBackendFinished += OnFinishedNetworkingBackend;
					// calls into the Networking Backend (codename "createnewplayer")
					netBackendService.RunBackendCode("createnewplayer", dataObj, netBackendCallback);
				}
				catch(com.shephertz.app42.paas.sdk.csharp.App42Exception ex)
				{
					OnFinishedNetworkingBackend(ex.Message, null);
				}
				
				
			}
			
			if (GUILayout.Button("Cancel"))
			{
				showModal = false;
			}
		}
		
		
		// DragWindow is called last so the text fields and buttons above receive input before the
		// whole window area becomes a drag handle.
		GUI.DragWindow();
    }
	
	/*
	 * Networking Backend has completed / Result received from Networking Backend
	 * Load result window with the returned value from the Networking Backend
	 * */
	private void OnFinishedNetworkingBackend(string resultString, object data)
	{
        Debug.Log("result: " + resultString);
		// Each result replaces the previous one; the data argument is not used.
		netResult = resultString;
		isWaitingForResults = false;
	}
	
	
	/// <summary>
	/// In Unity a lower GUI.depth is drawn on top, so this brings the tester in front of
	/// NetworkingTester and NetworkingFacebookTester. The depth is static so each tester can
	/// reorder the others.
	/// </summary>
	private static void SortGuiDepth()
	{
		guiDepth = 0;	
		NetworkingTester.guiDepth = 1;
		NetworkingFacebookTester.guiDepth = 2;
	}
}
