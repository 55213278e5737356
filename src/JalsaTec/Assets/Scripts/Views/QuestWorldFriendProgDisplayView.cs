/*
 * Shows the profile pictures of friends whose quest progress falls in one map region, one page at
 * a time. Entries are added through AddFriendProgress, and then init rebuilds the grid. It clears
 * the old children, clones one picture slot per entry on the current page, and fills each slot
 * from the shared static picture cache. OnClickCascade moves offset forward by one page and wraps
 * it to 0 past the end.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using strange.extensions.mediation.impl;

namespace zalsario {
	public class QuestWorldFriendProgDisplayView : View {
		
        public int region { get; set; }
        public List<IFriendQuestProgress> friendProg { get; set; }
		/// <summary>
		/// Static cache keyed by the friend's fbid and shared by every instance. This class only
		/// reads from it.
		/// </summary>
		public static Dictionary<string, Texture2D> friendPics { get; set; }
		public UISprite[] pics;
		public GameObject cloneMid;
		public GameObject cloneLast;
		public UIGrid grid;
		public int defaultMaxDisplay;
		public int offset { get; set; }
		
        [Inject("Networking")]
        public INetworking networking { get; set; }

        public QuestWorldFriendProgDisplayView() {
			offset = 0;
			friendProg = new List<IFriendQuestProgress>();
        }
        
        static QuestWorldFriendProgDisplayView() {
			friendPics = new Dictionary<string, Texture2D>();
        }
        
        public void AddFriendProgress(IFriendQuestProgress fqp) {
			friendProg.Add(fqp);
        }
		
		internal void init() {
			DeleteAllPics(grid);
			// Counts the entries left after offset, capped at one page. For example, 7 entries
			// with a page size of 3 and an offset of 6 gives 1. A result of zero or less leaves
			// the grid empty.
			int numDisplay = Mathf.Min(friendProg.Count - offset, defaultMaxDisplay);
			CreatePics(grid, numDisplay);
			// offset only ever moves in steps of defaultMaxDisplay, so i % defaultMaxDisplay is
			// the slot index. For example, with offset 3 and a page size of 3, i = 3, 4, 5 fill
			// slots 0, 1, 2 from entries 3, 4, 5.
			for (int i = offset; i < offset+numDisplay; i++) {
				int midIndex = i%defaultMaxDisplay;
				int friendProgIndex = offset+(i%defaultMaxDisplay);
				LoadImage(friendProgIndex,midIndex);
			}
		}
		
		private void DeleteAllPics(UIGrid gridParent) {
			List<GameObject> destroyGroup = new List<GameObject>();
			for (int i = 0; i < gridParent.transform.childCount; i++) {
				destroyGroup.Add(gridParent.transform.GetChild(i).gameObject);
			}
			for (int i = 0; i < destroyGroup.Count; i++) {
				// Destroy only takes effect at the end of the frame, so each child is unparented
				// first. This keeps the old slots out of the later GetChild(picIndex) and
				// Reposition calls.
				destroyGroup[i].transform.parent = null;
				UnityEngine.Object.Destroy(destroyGroup[i]);
			}
		}
		
		private void CreatePics(UIGrid gridParent, int numDisplay) {
			
			for (int i = 0; i < numDisplay; i++) {
				GameObject pic = null;
				// When the list is longer than one page, the last slot of each page is built from
				// cloneLast instead of cloneMid.
				if (friendProg.Count > defaultMaxDisplay && i == numDisplay-1) {
					pic = (GameObject)Instantiate(cloneLast);
				} else {
					pic = (GameObject)Instantiate(cloneMid);
				}
				pic.SetActive(true);
				pic.transform.parent = gridParent.transform;
				pic.transform.localScale = Vector3.one;
				pic.transform.localPosition = Vector3.zero;
			}
			gridParent.Reposition();
		}
		
		private void LoadImage(int friendProgIndex, int picIndex) {
			string fbid = friendProg[friendProgIndex].friendFbId;
			
			if (QuestWorldFriendProgDisplayView.friendPics.ContainsKey(fbid)) {
				
				// get shader
				Shader basicShader = Shader.Find("Unlit/Transparent Colored");
				Material mat = new Material(basicShader);
				
				var u = grid.transform.GetChild(picIndex).GetComponentInChildren<UITexture>();
				u.material = mat;
				u.mainTexture = QuestWorldFriendProgDisplayView.friendPics[fbid];
			} else {
				Debug.LogWarning("profile pic for fbid "+fbid+" does not exist or is not loaded yet, skipping");
				//picture hasn't loaded yet, no default so destroy
				Destroy(gameObject);
				return;
			}
		}
		
		// Callback for Next Button, don't need for last button always use Cascade
		public void OnClickCascade() {
			offset = offset + defaultMaxDisplay;
			if (offset >= friendProg.Count) {
				offset = 0;
			}
			init();
		}
	}
}
