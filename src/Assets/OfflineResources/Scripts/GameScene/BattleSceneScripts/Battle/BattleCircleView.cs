/*
 * Runs a timing dial: an arrow makes one turn and the player's tap is scored against target areas
 * placed on the dial. circleType and battleManager have to be set before init, because init reads
 * both to pick and place the areas, and it then resets the arrow state through InitArrow.
 * ReadyStartRound launches the StartRound coroutine, which turns the arrow each frame. RecordInput
 * stops that loop and passes the arrow's angle to CheckInputScore, which sets scoreTallied, plays
 * the success or fail tweens and dispatches TargetResultSignal. TriggerEndOfRound then reports the
 * result through EndOfRoundSignal, and Time.timeScale is held at 1 for the dial and put back once
 * a result is shown.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using strange.extensions.sequencer.api;
using strange.extensions.sequencer.impl;

namespace zalsario
{
    public class BattleCircleView : View
    {
        [SerializeField] GameObject[] critAreas;
        [SerializeField] GameObject[] evadeAreas;
        [SerializeField] GameObject[] skillAreas;
        [SerializeField] GameObject[] skill2Areas;
        [SerializeField] GameObject[] skill3Areas;
        [SerializeField] CircleArea circleArea;
        /// <summary>
        /// Per-sector areas for the skill-select dial, parallel to currSkillSelectRegions. An entry
        /// stays null where no area object was created, and the scoring loop skips those entries.
        /// </summary>
        CircleArea[] skillSelectCircleAreas;

        /// <summary>
        /// The StarCritterSkillSectors row chosen by the player critter's star rating, holding one
        /// skill type (1, 2 or 3) for each of the 16 equal sectors.
        /// </summary>
        int[] currSkillSelectRegions;
        [SerializeField] SpriteRenderer circleSprite;
        [SerializeField] Sprite[] circleSpriteTypes;
        [SerializeField] TweenPosition failTweenPositionDial;
        [SerializeField] TweenColor failTweenColorDial;
        [SerializeField] TweenColor failTweenColorFaceplate;
        [SerializeField] TweenScale successTweenScaleDial;
        [SerializeField] TweenColor successTweenColorDial;
        [SerializeField] TweenColor successTweenColorWhiteTint;

        /// <summary>
        /// Must be set before init runs, since init, StartRound and CheckInputScore all branch on
        /// it.
        /// </summary>
        public BATTLE_DIAL_TYPE circleType;
        public float arrowSpeed = 1;
        public GameObject arrowSilhouette;
        public GameObject arrow;
        public SpriteRenderer arrowSprite;
        /// <summary>
        /// For critical and evasion dials, counts the targets the arrow has passed. StartRound only
        /// acts while it is below 1, so only 0 and 1 occur.
        /// </summary>
        public int currTarget;
        /// <summary>
        /// InitArrow sets this to -forward, so z is -1 and the arrow's z angle grows negative as
        /// rotation increases.
        /// </summary>
        public Vector3 arrowDir;
        /// <summary>
        /// Speed saved for this round, which OnPause restores after setting arrowSpeed to 0.
        /// </summary>
        public float tempArrowSpeed;

        /// <summary>
        /// Upper limit for the StartRound loop. It is 360 for a full turn, and RecordInput
        /// overwrites it with the tap score.
        /// </summary>
        private float rotate1 = 360;
        private bool shake = true;
        private bool isMove = true;
        public bool tapped = false;

        private bool isPaused = false;

        internal Signal<int> EndOfRoundSignal = new Signal<int>();
        internal Signal<string> TargetResultSignal = new Signal<string>();

        /// <summary>
        /// -1 means no result yet. StartRound and CheckInputScore both test for this value, so
        /// InitArrow must reset it before each dial.
        /// </summary>
        public int scoreTallied;
        public int totalScore;

        public GameObject resultLabelGO;
        
        private float rotation;
        /// <summary>
        /// Time.timeScale as it was when init ran; CreateArrowMark and FailTween put it back.
        /// </summary>
        private float prevTimeScale;

        /// <summary>
        /// Becomes true only once the spin loop has run a frame, and RecordInput ignores taps until
        /// then.
        /// </summary>
        bool isMoving = false;

        // Sectors assigned to skills
        private static int[][] StarCritterSkillSectors = new int[][]{
            new int[]{ 1, 1, 1, 1, 1,  3, 3, 3, 1, 1, 1, 1,  2, 2, 2, 1, },
            new int[]{ 1, 1, 1, 1, 1,  3, 3, 3, 1, 1, 1, 1,  2, 2, 1, 1, },
            new int[]{ 1, 1, 1, 1, 1,  1, 3, 3, 1, 1, 1, 1,  2, 2, 1, 1, },
            new int[]{ 1, 1, 1, 1, 1,  1, 3, 3, 1, 1, 1, 1,  2, 1, 1, 1, },
            new int[]{ 1, 1, 1, 1, 1,  1, 1, 3, 1, 1, 1, 1,  2, 1, 1, 1, },
        };

        public IBattleManager battleManager{ get; set; }


        internal void init()
        {
            GameObject[] attackGO = new GameObject[]{};
            
            switch(circleType)
            {
                case BATTLE_DIAL_TYPE.CRITICAL:
                    attackGO = critAreas;
                    circleSprite.sprite = circleSpriteTypes[0];
                    break;
                case BATTLE_DIAL_TYPE.EVASION:
                    attackGO = evadeAreas;
                    circleSprite.sprite = circleSpriteTypes[1];
                    break;
                case BATTLE_DIAL_TYPE.SKILL_SELECT:
                    circleSprite.sprite = circleSpriteTypes[1];
                    break;

            }

            // The dial runs at normal time speed whatever the current scale is, and the saved
            // value comes back once a result is shown.
            prevTimeScale = Time.timeScale;
            Time.timeScale = 1;

            // Judgement wheel transform overridden for operation
            if (circleType == BATTLE_DIAL_TYPE.SKILL_SELECT) {
                // Determine number of skill sector regions, as determined by rating of player's critter:
                IBattleCritter playerCritter = null;
                // The player's critter is whichever side reports isPlayerCritter; if the left side
                // does not, the right side is used.
                if (battleManager.battleCritterLeft.isPlayerCritter) {
                    playerCritter = battleManager.battleCritterLeft;
                }
                else {
                    playerCritter = battleManager.battleCritterRight;
                }
                ICritterTypeLookup critter = CritterLookup.CritterReference (playerCritter.critter.type);
                // Star ratings 1 to 5 map to rows 0 to 4. Higher ratings leave fewer secondary and
                // support sectors, from three of each at one star down to one of each at five.
                currSkillSelectRegions = StarCritterSkillSectors[critter.typeStarRating - 1];

                int rot = 0;
                skillSelectCircleAreas = new CircleArea[currSkillSelectRegions.Length];
                // With 16 sectors, 360/16 = 22.5, and RoundToInt returns the even neighbour 22.
                // Each sector therefore spans 22 degrees, and the last sector ends short of 360.
                int angDivide = Mathf.RoundToInt (360f
                    / currSkillSelectRegions.Length);
                // Sector width on the 0–1000 scale used for skill scoring: 22/360*1000 = 61.1,
                // truncated to 61.
                int angSize = (int) (angDivide / 360.0f * 1000f);
                for (int i = 0; i < currSkillSelectRegions.Length; i++) {
                    GameObject skillSelectGO = null;
                    int type = currSkillSelectRegions[i];
                    // Only secondary (2) and support (3) sectors get an area object, copied from
                    // the prefab at the same index. Basic sectors, and indices beyond a prefab
                    // array, are left empty and score as the basic skill.
                    if (type == 2 && i < skill2Areas.Length) {
                        skillSelectGO = Instantiate (skill2Areas[i]) as GameObject;
                        skillSelectGO.transform.parent = this.transform;
                        skillSelectGO.transform.localScale = skill2Areas[i].transform.localScale;
                    }
                    else if (type == 3 && i < skill3Areas.Length) {
                        skillSelectGO = Instantiate (skill3Areas[i]) as GameObject;
                        skillSelectGO.transform.parent = this.transform;                    
                        skillSelectGO.transform.localScale = skill3Areas[i].transform.localScale;
                    }

                    if (skillSelectGO != null) {
                        // A z of -1 puts the area in front of the dial face.
                        skillSelectGO.transform.localPosition = new Vector3(0, 0, -1f);
                        CircleArea circleArea = skillSelectGO.GetComponent<CircleArea> ();

                        // Example: sector 5 starts at 5*22 = 110 degrees, so areaStart =
                        // (int)(110/360*1000) = 305 and areaEnd = 366.
                        int baseAngle = i * angDivide;
                        circleArea.Init (rot + baseAngle, 1);

                        circleArea.areaStart = (int) (baseAngle / 360.0f * 1000f);
                        circleArea.areaEnd = circleArea.areaStart + angSize;

                        skillSelectGO.transform.localEulerAngles = Vector3.zero;

                        skillSelectCircleAreas [i] = circleArea;
                    }
                }
            }
            // Circle wheel for critical/evade:
            else {
                
                // One prefab for the chosen mode is picked at random, but the scale always comes
                // from the first prefab.
                GameObject go = Instantiate(attackGO[UnityEngine.Random.Range(0, attackGO.Length)]) as GameObject;
                go.transform.parent = this.transform;
                go.transform.localScale = attackGO[0].transform.localScale;
                go.transform.localPosition = new Vector3(0, 0, -1f);
                var circleArea = go.GetComponent<CircleArea>();
                this.circleArea = circleArea;
                // The start angle is drawn from 90 up to, but not including, 350 minus the area's
                // rotationRange; with a rotationRange of 60 that gives 90 to 289.
                int rot = 350 - circleArea.rotationRange;
                circleArea.Init(UnityEngine.Random.Range(90, rot), 1);
            }

            InitArrow ();
        }

        /// <summary>
        /// Resets the per-dial state: scoreTallied to -1 (no result), the passed-target count, the
        /// total, the rotation and the spin direction.
        /// </summary>
        public void InitArrow()
        {
            isMoving = false;
            scoreTallied = -1;
            currTarget = 0;
            tempArrowSpeed = arrowSpeed;
            
            totalScore = 0;
            arrowDir = -Vector3.forward;
            rotation = 0;
        }

        void Update()
        {
        }

        /// <summary>
        /// Returns the spin to zero with a full-turn limit and a white arrow before starting the
        /// coroutine.
        /// </summary>
        public void ReadyStartRound()
        {
            rotation = 0;
            isMove = true;
            rotate1 = 360;
            arrowSprite.color = Color.white;
            StartCoroutine(StartRound());
        }

        private IEnumerator StartRound()
        {
            if (circleType == BATTLE_DIAL_TYPE.SKILL_SELECT) {
                // Skill select spins at a fixed 338 degrees per second. Critical and evasion dials
                // pick 360 to 440 per second, which is one turn in about 0.82 to 1 second.
                arrowSpeed = UnityEngine.Random.Range (338f, 338f);
            }
            else {
                arrowSpeed = UnityEngine.Random.Range (360f, 440f);
            }
            tempArrowSpeed = arrowSpeed;
            
            float temprotation = rotation;
            
            // Each frame, rotation grows by speed times frame time. The loop ends when the turn
            // completes or when RecordInput clears isMove, and while paused (speed 0) it keeps
            // waiting without moving.
            while (rotation < rotate1 && isMove)
            {
                isMoving = true;
                rotation += arrowSpeed * Time.deltaTime;
                // Capping the displayed angle at 360 keeps the last frame's overshoot from
                // carrying the arrow past its start.
                temprotation = Mathf.Min (rotation, 360);

                arrow.transform.localEulerAngles = new Vector3(0,0,temprotation*arrowDir.z);


                if (circleType == BATTLE_DIAL_TYPE.CRITICAL || circleType == BATTLE_DIAL_TYPE.EVASION)
                {
                    if (currTarget < 1)
                    {
                        // Once the arrow passes the target area's end, an empty score becomes 0,
                        // so a later tap that misses still counts as a fail. currTarget stops this
                        // from firing twice.
                        if (rotation > circleArea.rotationEnd)
                        {
                            if (scoreTallied == -1) {
                                scoreTallied = 0;
                            }
                            currTarget = currTarget + 1;
                        }
                    }
                }
                
                yield return new WaitForEndOfFrame();
            }

            // A full turn with no tap plays the fail tween; scoreTallied is not changed here.
            if (rotation >= 360)
            {
                FailTween();
            }
        }

        internal void RecordInput()
        {
            // Taps that come before the first spin frame are dropped, and so are taps while
            // paused.
            if (!isMoving) {
                return;
            }

            if (isPaused == false )
            {
                isMove = false;
                var rotation = 0f;

                // Converts the arrow's world z angle into a 0–100 score counted the other way
                // round. For example, an angle of 270 gives 100 - 75 = 25.
                rotation = 100-Mathf.RoundToInt(arrow.transform.rotation.eulerAngles.z / 360f * 100);

                rotate1 = 100-Mathf.RoundToInt(arrow.transform.rotation.eulerAngles.z / 360f * 100);

                CheckInputScore((int) rotation);

                // Expects a TweenColor on this same object; enabling it starts that tween.
                TweenColor tempTween = this.gameObject.GetComponent<TweenColor>();
                tempTween.enabled = true;
            }
        }

        public void TriggerEndOfRound()
        {
            // scoreTallied may still be -1 here. The critical/evasion path dispatches it
            // unchanged, while skill select clamps it to 0 and reports after a one-second delay.
            totalScore = scoreTallied;
            // Give 0 score for if the player misses in judgement wheel 
            if (circleType == BATTLE_DIAL_TYPE.SKILL_SELECT && totalScore < 0) {
                totalScore = 0;
            }
            if (circleType == BATTLE_DIAL_TYPE.SKILL_SELECT) {
                StartCoroutine (DelayEndOfJudgementWheel ());
            }
            else {
                EndOfRoundSignal.Dispatch(totalScore);
            }
        }

        private IEnumerator DelayEndOfJudgementWheel() {
            yield return new WaitForSeconds (1f);
            EndOfRoundSignal.Dispatch(totalScore);
        }

        internal void OnPause(bool isPaused)
        {
            this.isPaused = isPaused;

            if (isPaused)
            {
                // Speed 0 freezes the StartRound loop without ending it. Resuming restores
                // tempArrowSpeed, which StartRound set for this round.
                arrowSpeed = 0;
                Debug.Log("paused");
            }
            else
            {
                arrowSpeed = tempArrowSpeed;
            }
        }

        private void CheckInputScore(int inputScore)
        {
            if (circleType == BATTLE_DIAL_TYPE.CRITICAL || circleType == BATTLE_DIAL_TYPE.EVASION)
            {
                string result = "Fail!";
                // inputScore is on RecordInput's 0–100 scale. A tap inside the perfect sub-range
                // earns perfectScore, and a tap elsewhere in the area earns score.
                if (inputScore <= circleArea.areaEnd && inputScore >= circleArea.areaStart && inputScore <= circleArea.areaEnd)
                {
                    if (inputScore >= circleArea.perfectAreaStart && inputScore <= circleArea.perfectAreaEnd)
                    {
                        result = "Success!";
                        shake = false;
                        SuccessTween();
                        CreateArrowMark();
                        scoreTallied = circleArea.perfectScore;
                        TargetResultSignal.Dispatch(result);
                    }
                    else
                    {
                        result = "Success!";
                        shake = false;
                        SuccessTween();
                        CreateArrowMark();
                        scoreTallied = circleArea.score;
                        TargetResultSignal.Dispatch(result);
                    }
                }
                // The fail branch catches both a miss before the area was passed (still -1) and a
                // miss after StartRound had set 0.
                if (scoreTallied == -1 || (scoreTallied == 0 && result == "Fail!"))
                {
                    CreateArrowMark();
                    scoreTallied = 0;
                    FailTween();
                    TargetResultSignal.Dispatch(result);
                }
            }
            // Skills minigame:
            else {
                // Scales the score to the 0–1000 range of the sector bounds set in init. A score
                // of 25 becomes 250, which lies in sector 4's bounds of 244 to 305.
                inputScore *= 10;
                Debug.Log ("judgement wheel minigame score: " + inputScore);
                string result = "Basic Skill!";
                // The first sector whose bounds hold the score wins, so a value on a shared edge
                // goes to the lower index. Null entries are skipped.
                for (int i=0; i < currSkillSelectRegions.Length; i++) {
                    if (skillSelectCircleAreas[i] == null) {
                        continue;
                    }
                    // Holds the sector's skill type: 1 is basic, 2 is secondary, and any other
                    // value is support.
                    int angle = currSkillSelectRegions[i];
                    CircleArea circleArea = skillSelectCircleAreas[i];
                    if (inputScore <= circleArea.areaEnd && inputScore >= circleArea.areaStart && inputScore <= circleArea.areaEnd)
                    {
                        if (angle == 1) {
                            result = "Basic Skill!";
                            scoreTallied = 0;
                        }
                        else if (angle == 2) {
                            result = "Secondary Skill!";
                            scoreTallied = 1;
                        }
                        else {
                            result = "Support Skill!";
                            scoreTallied = 2;
                        }
                        shake = false;
                        SuccessTween();
                        CreateArrowMark();
                        TargetResultSignal.Dispatch(result);
                        break;
                    }
                }

                // When no sector matched, the tap counts as the basic skill with score 0 and still
                // plays the success tween, not the fail one.
                if (scoreTallied == -1) {
                    CreateArrowMark();
                    scoreTallied = 0;

                    SuccessTween();
                    TargetResultSignal.Dispatch(result);
                }
            }
        }

        private void CreateArrowMark()
        {
            // Leaves a copy of the arrow at its stopped position and rotation.
            var arrowSillGO = Instantiate(arrowSilhouette, arrow.transform.position, arrow.transform.rotation) as GameObject;

            // Parenting beside this dial first puts the copy's localScale in the same space as the
            // dial's, so their world scales match. The final reparent keeps that world scale.
            arrowSillGO.transform.parent = transform.parent;
            arrowSillGO.transform.localScale = transform.localScale;

            arrowSillGO.transform.parent = transform;
            
            // Showing a result restores the time scale that init saved.
            Time.timeScale = prevTimeScale;
        }

        private void InstantiateResultLbl(string result)
        {
            var resultLbl = Instantiate(resultLabelGO);
            UILabel lbl = resultLbl.GetComponent<UILabel>();
            lbl.text = result;
            lbl.transform.parent = this.gameObject.transform;
            

            // The scale is set after parenting, because assigning transform.parent keeps the
            // label's world scale.
            resultLbl.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
        }

        private void FailTween()
        {
            // A full turn without a tap, or a miss, restores the saved time scale and replays the
            // dial colour, dial scale and faceplate colour tweens from the start.
            Time.timeScale = this.prevTimeScale;

            failTweenColorDial.ResetToBeginning();
            failTweenColorDial.PlayForward();
            successTweenScaleDial.ResetToBeginning();
            successTweenScaleDial.PlayForward();
            failTweenColorFaceplate.ResetToBeginning();
            failTweenColorFaceplate.PlayForward();
        }

        private void SuccessTween()
        {
            // Before each replay, the dial colour tween gets fixed start and end colours. It then
            // plays along with the dial position tween and the white tint, whose object is
            // activated first.
            successTweenColorDial.from = new Color(255/255.0f, 253/255.0f, 186/255.0f);
            successTweenColorDial.to = new Color(242/255.0f, 254/255.0f, 20/255.0f);

            successTweenColorDial.ResetToBeginning();
            successTweenColorDial.PlayForward();
            failTweenPositionDial.ResetToBeginning();
            failTweenPositionDial.PlayForward();

            successTweenColorWhiteTint.gameObject.SetActive(true);
            successTweenColorWhiteTint.ResetToBeginning();
            successTweenColorWhiteTint.PlayForward();
        }

        void OnGUI()
        {
        }
        
        /// <summary>
        /// Matches the window callback signature of GUI.Window and lists the spin values, including
        /// how far the arrow moved in the last frame.
        /// </summary>
        void DebugArrow(int windowId)
        {
            GUILayout.Label("arrow rotation: " + rotation);
            GUILayout.Label("arrow speed: " + arrowSpeed);
            GUILayout.Label("deltatime: " + Time.deltaTime);
            GUILayout.Label("last delta rotation: " + arrowSpeed * Time.deltaTime); 
        }
    }
}
