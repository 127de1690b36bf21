/*
 * Runs a gaze-driven lift game. Each frame, Update casts rays along this object's forward
 * direction and, depending on what is hit and many state flags, highlights lift buttons, opens the
 * inventory, inspects or reads objects, or runs the interactions of the current room. Pressing an
 * available floor button starts NewFloor, which closes the doors, swaps the active room object,
 * changes music and sounds, then reopens the doors and returns control. Which buttons respond is
 * held in the roomAvailable flags: PanelActive and RoomAvailable set them, PanelInactive clears
 * them, and room events call these to gate progress. Start must run first because it looks up
 * every scene object the rest of the code uses; other components call back in through the small
 * public setters.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
[RequireComponent (typeof(AudioSource))]					// Guarantees an audio source
public class Lift_Control : MonoBehaviour {
	/// <summary>
	/// Component references fetched in Start from gameGui, fpsMatch, this object, the inventory,
	/// the lift buttons and the business card; Update and the coroutines call them directly.
	/// </summary>
	MatchBehaviour matchBehaviour;
	MusicController musicController;
	Inventory inventoryScript;
	LiftPanel liftPanel;
	Inspect inspect;
	Ep2Gui ep2Gui;
	
	GameObject gameGui;
	GameObject player;
	GameObject lift;											// GameObject reference to Lift
	GameObject doorRight;										// GameObject reference to doorRight
	GameObject doorLeft;										// GameObject reference to doorLeft
	GameObject liftButtons;										// GameObject reference to Lift_Buttons
	GameObject button0;											// GameObject reference to Button0
	GameObject button1;											// GameObject reference to Button1
	GameObject button2;											// GameObject reference to Button2
	GameObject button3;											// GameObject reference to Button3
	GameObject button4;											// GameObject reference to Button4
	GameObject button5;											// GameObject reference to Button5
	GameObject button6;											// GameObject reference to Button6
	GameObject button7;											// GameObject reference to Button7
	GameObject button8;											// GameObject reference to Button8
	/// <summary>
	/// The world object currently showing its icon through IconOn. The toy box, match box,
	/// documents, walk targets and key all share it, and onObject records whether it is set.
	/// </summary>
	GameObject lastObject;
	/// <summary>
	/// Cleared to null after each press, so gazing at the backplate only resets a button that is
	/// still highlighted.
	/// </summary>
	GameObject lastButtonHit;									// GameObject reference to lastButtonHit
	/// <summary>
	/// Inventory entry raised by RiseUp; it later receives Click or SitDown.
	/// </summary>
	GameObject lastInventoryItem;
	GameObject liftLight;
	GameObject backplate;										// GameObject reference to Backplate
	GameObject inventory;
	/// <summary>
	/// Found by tag only when room2 is entered in NewRoomCheck; Update uses it once playedToyBox is
	/// armed.
	/// </summary>
	GameObject toyBox;
	GameObject businessCard;
	GameObject fadeTo;											// GameObject reference to fadeTo
	public GameObject hitPoint;									// Public GameObject assigned manually
	public GameObject fpsKey;									// Public GameObject assigned manually
	public GameObject fpsMatch;									// Public GameObject assigned manually
	public GameObject fpsDocs;									// Public GameObject assigned manually
	public GameObject fpsBusinessCard;							// Public GameObject assigned manually
	/// <summary>
	/// Texture put on both business card renderers every frame while room4 is the current room.
	/// </summary>
	public Texture businessCardDirt;
	/// <summary>
	/// Cookie put on ManShadowLight when room3 is entered after its first visit.
	/// </summary>
	public Texture manNoShadow;
	public AudioClip sfxBrokenLight;
	public AudioClip sfxMatchBox;
	public AudioClip sfxPaper;
	public AudioClip sfxKey;
	public AudioClip sfxGasLeak;
	public AudioClip sfxBangMetal;
	GameObject subtitles;
	
	/// <summary>
	/// Captured in Start before the light is tinted; FirstFloor, NewFloor and AlarmActive restore
	/// it.
	/// </summary>
	Color originalColor;
	/// <summary>
	/// Red tint (RGB 1, 0.4, 0.4) used at start, during the room2 to room3 trip and while the alarm
	/// runs.
	/// </summary>
	Color newColor = new Color (1f, 0.4f, 0.4f, 1f);
	
	/// <summary>
	/// Found by the name Man_Null when room5 is entered; LeftRoom5 sends a message to it, so it
	/// must have been set by then.
	/// </summary>
	GameObject theMan;
	
	/// <summary>
	/// Set per button by RoomAvailable; Update only reacts to a button whose flag is true.
	/// PanelInactive clears flags 0 to 7 but never flag 8.
	/// </summary>
	bool roomAvailable0;										// Check for room0
	bool roomAvailable1;										// Check for room1
	bool roomAvailable2;										// Check for room2
	bool roomAvailable3;										// Check for room3
	bool roomAvailable4;										// Check for room4
	bool roomAvailable5;										// Check for room5
	bool roomAvailable6;										// Check for room6
	bool roomAvailable7;										// Check for room7
	bool roomAvailable8;										// Check for room8
	
	public GameObject room1;									// Public GameObject assigned manually
	public GameObject room2;									// Public GameObject assigned manually
	public GameObject room3;									// Public GameObject assigned manually
	public GameObject room4;									// Public GameObject assigned manually
	public GameObject room5;									// Public GameObject assigned manually
	public GameObject room6;									// Public GameObject assigned manually
	public GameObject room7;									// Public GameObject assigned manually
	/// <summary>
	/// The two exit destinations: button8 picks room8a when goodDeed is true and room8b otherwise.
	/// </summary>
	public GameObject room8a;									// Public GameObject assigned manually
	public GameObject room8b;									// Public GameObject assigned manually
	
	public AudioClip sfxLiftMoving;								// Public AudioClip assigned manually
	public AudioClip sfxLiftDoorOpen;							// Public AudioClip assigned manually
	public AudioClip sfxLiftDoorClosing;						// Public AudioClip assigned manually
	public AudioClip sfxButtonTap;								// Public AudioClip assigned manually
	public AudioClip sfxSlam;									// Public AudioClip assigned manually
	
	// Private bools.
	bool onInventory;											// Check if player is gazing at the inventory
	bool onInventoryItem;										// Check if player is gazing at an inventory item
	/// <summary>
	/// Set true in Start and cleared when the good ending begins.
	/// </summary>
	bool allowInventoryControl;
	
	// Private wide bools
	GameObject inventoryItemActive;
	bool keyInInventory;										// Check if key is in inventory
	bool matchesInInventory;									// Check if matches are in inventory
	bool docsInInventory;										// Check if docs are in inventory
	bool matchInHand;											// Check if match is in hand
	bool docsInHand;											// Check if docs are in hand
	bool keyInHand;												// Check if key is in hand
	bool onInspectable;											// Check if player is gazing an GameObject
	bool inspectActive;											// Check if a GameObject is being inspected
	bool onReadable;											// Check if player is gazing at a readable object
	
	// Private default
	Vector3 pos;
	/// <summary>
	/// Shared by every raycast in Update and Room3. Each cast overwrites it, and a cast that misses
	/// leaves it without a collider, so each "hit.collider == null" check tests the most recent
	/// cast before it.
	/// </summary>
	RaycastHit hit;
	/// <summary>
	/// Length that the forward direction is multiplied by to build fwd.
	/// </summary>
	float rayDistance = 30f;									// Private float for raycast distance (Set as 30m)
	int timeCount;					    						// Private int
	int startTime;						    					// Private int
	/// <summary>
	/// False until FirstFloor finishes. While it is false button0 starts FirstFloor; after that
	/// button0 triggers the alarm.
	/// </summary>
	bool started;												// Check if the game has started
	
	// Public
	public bool allowControl;									// Allow the player to use the controls, if false, disable the controls
	
	// Private
	bool onObject;												// Check if player is gazing an GameObject
	/// <summary>
	/// Set by PanelActive and cleared by PanelInactive; gates the gaze check on the closed lift
	/// panel.
	/// </summary>
	bool panelAccess;											// Check if player has access to panel
	/// <summary>
	/// Null until the first NewFloor call reaches its door-opening step; compared with the room
	/// fields to pick per-room logic.
	/// </summary>
	GameObject currentRoom;										// Check to see what the currentRoom is
	/// <summary>
	/// Floor buttons 1 to 8 only respond while this is true. FirstFloor and the end of NewFloor set
	/// it; the start of NewFloor clears it.
	/// </summary>
	bool doorOpen;												// Check if doorOpen is true or false
	bool onLiftPanel;											// Check if player is looking at the lift panel
	/// <summary>
	/// Seconds NewFloor waits, as the lift moves, between swapping rooms and opening the doors.
	/// </summary>
	int waitTime = 5;											// Private int set to 5
	
	// Bools
	bool alarmActive;											// Check if button0 has been pressed
	/// <summary>
	/// True while the backplate view is open and the buttons take gaze; PanelReturn clears it.
	/// </summary>
	bool panelActive;											// Check if backplate is there
	bool room2Active;											// Check if room2 is active
	/// <summary>
	/// Set by gazing at the toy box without docs in hand; the next gaze at a trigger-tagged object
	/// sends CardboardHit and clears it.
	/// </summary>
	bool playedToyBox;											// Check if the toy box has been gazed at
	bool room3Started;											// Check if room3 has started
	bool room5Started;											// Check if room5 has started
	bool businessCardActive;
	bool manSearching;											// Check if you've a helping hand
	bool room6Active;											// Check if room6 is active
	bool room6OneDone;											// Check if tv has been visited by player
	bool room6TwoDone;											// Check if tv has been visited by preGhost
	bool room6Done;												// Check if room6 is done
	bool room7Active;											// Check if room7 was visited
	/// <summary>
	/// Set only by handing the docs to the toy box in room2.
	/// </summary>
	bool goodDeed;												// Becomes part of equation to decided the ending
	bool allowWalk;												// Check if player is allowed to walk
	bool room7GhostStarted;										// Check if ghost has appeared
	bool endingStarted;											// Check if the end has been reached
	bool pressed8;												// Check if button8 has been pressed
	bool room3Visited;											// Bool to check if player has visited this room
	bool room5Visited;											// Bool to check if player has visited this room
	bool room6Visited;											// Bool to check if player has visited this room
	bool room7Visited;											// Bool to check if player has visited this room
	
	bool allOver;												// Quits the game with the action button
	
	/// <summary>
	/// Finds scene objects by name or tag, so those names must exist in the scene; a missing one
	/// leaves its field null and a later call on it throws.
	/// </summary>
	public void Start () {
		gameGui = GameObject.FindGameObjectWithTag ("gameGui");
		allowInventoryControl = true;
		
		// Getting the various GameObjects
		player = GameObject.Find ("Player");
		lift = GameObject.Find ("Lift");
		doorRight = GameObject.Find ("DoorRight");
		doorLeft = GameObject.Find ("DoorLeft");
		liftButtons =  GameObject.Find ("Lift_Buttons");
		liftLight = GameObject.Find ("Lift light");
		button0 = GameObject.Find ("Button0");
		button1 = GameObject.Find ("Button1");
		button2 = GameObject.Find ("Button2");
		button3 = GameObject.Find ("Button3");
		button4 = GameObject.Find ("Button4");
		button5 = GameObject.Find ("Button5");
		button6 = GameObject.Find ("Button6");
		button7 = GameObject.Find ("Button7");
		button8 = GameObject.Find ("Button8");
		backplate = GameObject.Find ("Backplate");
		inventory = GameObject.Find ("Inventory");
		subtitles = GameObject.Find ("Subtitles");
		businessCard = GameObject.Find ("BusinessCard");
		fadeTo = GameObject.Find ("FadeTo");
		
		// Color is a struct, so it is copied, its alpha zeroed and assigned back; the overlay then
		// stays hidden until FadeTo activates it.
		Color tempColor = fadeTo.GetComponent<Renderer>().material.color;
		tempColor.a = 0;
		fadeTo.GetComponent<Renderer>().material.color = tempColor;
		fadeTo.SetActive(false);
		
		ep2Gui = (Ep2Gui)gameGui.GetComponent("Ep2Gui");
		matchBehaviour = (MatchBehaviour)fpsMatch.GetComponent("MatchBehaviour");
		musicController = (MusicController)GetComponent ("MusicController");
		inventoryScript = (Inventory)inventory.GetComponent ("Inventory");
		liftPanel = (LiftPanel)liftButtons.GetComponent ("LiftPanel");
		// Inspect is taken from the business card, which stays inactive until Room3 shows it.
		inspect = (Inspect)businessCard.GetComponent ("Inspect");
		businessCard.SetActive(false);
		
		// Saves the normal colour, then dims the light to 0.2 intensity with the red tint until
		// FirstFloor.
		originalColor = liftLight.GetComponent<Light>().color;
		liftLight.GetComponent<Light>().intensity = 0.2f;
		liftLight.GetComponent<Light>().color = newColor;
		// The player starts holding matches; FirstFloor sets this false again so the match box in
		// room2 can be picked up.
		matchesInInventory = true;
		
		// Both stay false here; in this class only AllowControl, PanelActive and the floor
		// coroutines turn them back on.
		allowControl = false;
		panelAccess = false;
		
		StartCoroutine(ep2Gui.Intro01());
	}
	
	/// <summary>
	/// Runs each frame: mirrors held items onto the first-person models, then handles in turn the
	/// lift panel, the button backplate, the inventory, inspection, readables, then room2, room3,
	/// room4, room6, room7, and finally the ending checks.
	/// </summary>
	public void Update () {
		// pos and fwd are rebuilt each frame from this transform; every gaze test below uses them.
		pos = transform.position;
		Vector3 fwd = transform.TransformDirection(Vector3.forward) * rayDistance;

		// Check to see if matchInHand is true or false
		if (matchInHand) {
			fpsMatch.SetActive(true);
			matchBehaviour.enabled = true;
		}
		else if (!matchInHand && fpsMatch != null) {
			fpsMatch.SetActive(false);
			matchBehaviour.enabled = false;
		}
		
		// Check to see if docsInHand is true or false
		if (docsInHand) {
			fpsDocs.SetActive(true);
		}
		else if (!docsInHand && fpsDocs != null) {
			fpsDocs.SetActive(false);
		}
		
		// Check to see if keyInHand is true or false
		if (keyInHand) {
			fpsKey.SetActive(true);
		}
		else if (!keyInHand && fpsKey != null) {
			fpsKey.SetActive(false);
		}
		
		// Check if the lift panel is gazed at
		if (allowControl && panelAccess == true) {
			if (Physics.Raycast (pos, fwd, out hit) && hit.transform.tag == "liftButtons" && onLiftPanel == false) {
				if (keyInHand == false) {
					liftPanel.InspectIcon ();
				}
				else if (keyInHand == true) {
					liftPanel.KeyIcon ();
				}
				onLiftPanel = true;
			}
			
			if (onLiftPanel == true && panelActive == false) {
				// The trigger is either a Cardboard tap or the Fire2 button, here and in every
				// later check.
				if ((Cardboard.SDK.Triggered || Input.GetButtonDown("Fire2"))) {
					// Do this if you want to inspect the panel
					if (keyInHand == false) {
						// Swaps colliders so later rays hit the backplate and buttons instead of
						// the panel front; PanelReturn swaps them back.
						liftPanel.GetComponent<Collider>().enabled = false;
						backplate.GetComponent<Collider>().enabled = true;
						StartCoroutine (liftPanel.PanelActivate ());
						panelActive = true;
					}
					
					// If the key is in your hand do this
					if (keyInHand == true) {
						// Using the key consumes it and unlocks the exit. This is the only call
						// that sets roomAvailable8, since PanelActive(8) stops at room 7.
						keyInHand = false;
						keyInInventory = false;
						liftPanel.KeyActivate ();
						AudioSource.PlayClipAtPoint (sfxKey, new Vector3 (1.26f, 1.2f, -2));
						RoomAvailable (8);
					}
				}
			}
			
			// hit comes from the panel cast above; when it missed, the icon is cleared and the
			// latch reset.
			if (onLiftPanel == true && hit.collider == null) {
				liftPanel.IconOff ();
				onLiftPanel = false;
			}
		}
		
		// Buttons 0 to 8 and then the backplate are tested as an else-if chain, so at most one
		// branch runs per frame. Each branch casts again from the same pos and fwd.
		if (panelActive == true && allowControl) {
			
				// Lift Button "Alarm" has been gazed at
				hitPoint.transform.position = hit.point;
				hitPoint.SetActive(true);
				
				if (Physics.Raycast (pos, fwd, out hit) && hit.transform.tag == "button0" && roomAvailable0) {
					lastButtonHit = hit.collider.gameObject;
					lastButtonHit.SendMessage ("OverState");
					if ((Cardboard.SDK.Triggered || Input.GetButtonDown("Fire2"))) {
						lastButtonHit.SendMessage ("OffState");
						lastButtonHit = null;
						AudioSource.PlayClipAtPoint (sfxButtonTap, new Vector3 (1.26f, 1.2f, -2), 0.3f);
						// button0 has three states: before the start it runs FirstFloor; after the
						// start it runs the 5-second alarm; during the alarm it reloads level 0.
						if (!started) {
							StartCoroutine (FirstFloor ());
						}
						else if (started && !alarmActive) {
							StartCoroutine (AlarmActive ());
							alarmActive = true;
						}
						else if (alarmActive) {
							Application.LoadLevel (0);
						}
					}
				}
				
	// Lift Button "Office 1" has been gazed at
				else if (Physics.Raycast (pos, fwd, out hit) && hit.transform.tag == "button1" && roomAvailable1 && currentRoom != room1) {
					lastButtonHit = hit.collider.gameObject;
					lastButtonHit.SendMessage ("OverState");
					if (doorOpen) {
						if ((Cardboard.SDK.Triggered || Input.GetButtonDown("Fire2"))) {
							pressed8 = false;
							StartCoroutine (NewFloor(room1));
							lastButtonHit.SendMessage ("OffState");
							lastButtonHit = null;
						}
					}
				}
				
				// Lift Button "Office 2" has been gazed at
				else if (Physics.Raycast (pos, fwd, out hit) && hit.transform.tag == "button2" && roomAvailable2 && currentRoom != room2) {
					lastButtonHit = hit.collider.gameObject;
					lastButtonHit.SendMessage ("OverState");
					if (doorOpen) {
						if ((Cardboard.SDK.Triggered || Input.GetButtonDown("Fire2"))) {
							StartCoroutine (NewFloor(room2));
							lastButtonHit.SendMessage ("OffState");
							lastButtonHit = null;
						}
					}
				}
				
				// Lift Button "Office 3" has been gazed at
				else if (Physics.Raycast (pos, fwd, out hit) && hit.transform.tag == "button3" && roomAvailable3 && currentRoom != room3) {
					lastButtonHit = hit.collider.gameObject;
					lastButtonHit.SendMessage ("OverState");
					if (doorOpen) {
						if ((Cardboard.SDK.Triggered || Input.GetButtonDown("Fire2"))) {
							StartCoroutine (NewFloor(room3));
							lastButtonHit.SendMessage ("OffState");
							lastButtonHit = null;
						}
					}
				}
				
				// Lift Button "Office 4" has been gazed at
				else if (Physics.Raycast (pos, fwd, out hit) && hit.transform.tag == "button4" && roomAvailable4 && currentRoom != room4) {
					lastButtonHit = hit.collider.gameObject;
					lastButtonHit.SendMessage ("OverState");
					if (doorOpen) {
						if ((Cardboard.SDK.Triggered || Input.GetButtonDown("Fire2"))) {
							StartCoroutine (NewFloor(room4));
							lastButtonHit.SendMessage ("OffState");
							lastButtonHit = null;
						}
					}
				}
				
				// Lift Button "Office 5" has been gazed at
				else if (Physics.Raycast (pos, fwd, out hit) && hit.transform.tag == "button5" && roomAvailable5 && currentRoom != room5) {
					lastButtonHit = hit.collider.gameObject;
					lastButtonHit.SendMessage ("OverState");
					if (doorOpen) {
						if ((Cardboard.SDK.Triggered || Input.GetButtonDown("Fire2"))) {
							StartCoroutine (NewFloor(room5));
							lastButtonHit.SendMessage ("OffState");
							lastButtonHit = null;
						}
					}
				}
				
				// Lift Button "Office 6" has been gazed at
				else if (Physics.Raycast (pos, fwd, out hit) && hit.transform.tag == "button6" && roomAvailable6 && currentRoom != room6) {
					lastButtonHit = hit.collider.gameObject;
					lastButtonHit.SendMessage ("OverState");
					if (doorOpen) {
						if ((Cardboard.SDK.Triggered || Input.GetButtonDown("Fire2"))) {
							StartCoroutine (NewFloor(room6));
							lastButtonHit.SendMessage ("OffState");
							lastButtonHit = null;
						}
					}
				}
				
				// Lift Button "Office 7" has been gazed at
				else if (Physics.Raycast (pos, fwd, out hit) && hit.transform.tag == "button7" && roomAvailable7 && currentRoom != room7) {
					lastButtonHit = hit.collider.gameObject;
					lastButtonHit.SendMessage ("OverState");
					if (doorOpen) {
						if ((Cardboard.SDK.Triggered || Input.GetButtonDown("Fire2"))) {
							StartCoroutine (NewFloor(room7));
							lastButtonHit.SendMessage ("OffState");
							lastButtonHit = null;
						}
					}
				}
				
				// Lift Button "Exit" has been gazed at
				else if (Physics.Raycast (pos, fwd, out hit) && hit.transform.tag == "button8" && roomAvailable8 && currentRoom != room8a) {
					lastButtonHit = hit.collider.gameObject;
					lastButtonHit.SendMessage ("KeyOn");
					if (doorOpen) {
						if ((Cardboard.SDK.Triggered || Input.GetButtonDown("Fire2"))) {
							if (goodDeed) {
								pressed8 = true;
								StartCoroutine (NewFloor(room8a));
								lastButtonHit.SendMessage ("KeyOff");
								lastButtonHit = null;
							}
							else {
								pressed8 = true;
								StartCoroutine (NewFloor(room8b));
								ep2Gui.docsInInventory = docsInInventory;
								lastButtonHit.SendMessage ("KeyOff");
								lastButtonHit = null;
								PanelInactive ();
							}
						}
					}
				}
				
				// Lift Button "Backplate" has been gazed at
				else if (Physics.Raycast (pos, fwd, out hit) && hit.transform.tag == "backplate" && lastButtonHit != null) {
					if (currentRoom == room8a) {
						lastButtonHit.SendMessage ("KeyOff");
						lastButtonHit = null;
					}
					else {
						lastButtonHit.SendMessage ("OffState");
						lastButtonHit = null;
					}
				}
				
				// Looking off the panel entirely closes it through PanelReturn.
				if (hit.collider == null) {
					PanelReturn ();
				}
		}
		else hitPoint.SetActive(false);
		
		// Check if inventory has been gazed at
		if (Physics.Raycast (pos, fwd, out hit) && hit.transform.tag == "inventory" && onInventory == false && allowControl == true) {
			if (keyInHand == true || docsInHand == true || matchInHand == true) {
				StartCoroutine (inventoryScript.Remove ());
			}
			else {
				if (matchesInInventory == true) {
					inventoryScript.MatchAvailable (true);
				}
				else inventoryScript.MatchAvailable (false);
				if (docsInInventory == true) {
					inventoryScript.DocsAvailable (true);
				}
				else inventoryScript.DocsAvailable (false);
				if (keyInInventory == true) {
					inventoryScript.KeyAvailable (true);
				}
				else inventoryScript.KeyAvailable (false);
				
				StartCoroutine (inventoryScript.Open ());
			}
				
			onInventory = true;
		}
		
		// While the inventory is open, an item rises once on gaze, a trigger sends Click and
		// resets the flags, and gazing back at the inventory background lowers it with SitDown.
		if (onInventory == true) {
			hitPoint.transform.position = hit.point;
			hitPoint.SetActive(true);
			
			if (Physics.Raycast (pos, fwd, out hit) && hit.transform.tag == "invItem" && onInventoryItem == false) {
				lastInventoryItem = hit.collider.gameObject;
				lastInventoryItem.SendMessage ("RiseUp");
				
				onInventoryItem = true;
			}
			
			if (onInventoryItem == true) {
				if ((Cardboard.SDK.Triggered || Input.GetButtonDown("Fire2"))) {
						lastInventoryItem.SendMessage ("Click");
						onInventory = false;
						onInventoryItem = false;
						lastInventoryItem = null;
				}
			}
			
			if (Physics.Raycast (pos, fwd, out hit) && hit.transform.tag == "inventory" && onInventoryItem == true) {
				lastInventoryItem.SendMessage ("SitDown");
				onInventoryItem = false;
			}
			
			// Looking at nothing closes both the item menu and the remove menu.
			if (hit.collider == null) {
				StartCoroutine (inventoryScript.CloseItems ());
				StartCoroutine (inventoryScript.CloseRemove ());
				hitPoint.SetActive(false);
				onInventory = false;
			}
		}
		
		// Check if an object is inspectable was gazed at
		if (Physics.Raycast (pos, fwd, out hit) && hit.transform.tag == "inspectable" && allowControl == true && onInspectable == false) {
			inspect.Over ();
			onInspectable = true;
		}
		
		if (onInspectable == true) {
			if ((Cardboard.SDK.Triggered || Input.GetButtonDown("Fire2"))) {
					// Held items are put away before Click; control then stays off until a trigger
					// closes the inspection.
					if (keyInHand == true || docsInHand == true || matchInHand == true) {
						keyInHand = false;
						docsInHand = false;
						matchInHand = false;
					}
					inspect.Click (gameObject);
					onInspectable = false;
					allowControl = false;
			}
			
			if (hit.collider == null) {
					inspect.Out ();
					onInspectable = false;
			}
		}
		
		// Check if the object is being inspected
		if (inspectActive == true) {
			if ((Cardboard.SDK.Triggered || Input.GetButtonDown("Fire2"))) {
				inspect.Close ();
				allowControl = true;
				inspectActive = false;
			}
		}
		
		// Check if there's a readable and gazed at
		if (currentRoom == room8b || currentRoom == room3 || currentRoom == room5) {
			if (Physics.Raycast (pos, fwd, out hit) && hit.transform.tag == "readable" && allowControl == true && onReadable == false) {
				subtitles.SetActive(true);
				subtitles.SendMessage ("Over", hit.collider.gameObject);
				onReadable = true;
			}
		}

		if (Physics.Raycast (pos, fwd, out hit) && hit.transform.tag == "button0" && alarmActive == true && onReadable == false) {
			subtitles.SetActive(true);
			subtitles.SendMessage ("Over", hit.collider.gameObject);
			onReadable = true;
		}
		
		// hit comes from the button0 cast just above, so any miss hides the subtitles.
		if (onReadable == true && hit.collider == null) {
			subtitles.SetActive(false);
			onReadable = false;
		}
		
		if (room2Active) {
			// Check if toyBox has been gazed on
			if (allowControl) {
				if (Physics.Raycast (pos, fwd, out hit) && hit.transform.tag == "toyBox") {
					// Gazing at the toy box without docs arms playedToyBox. With docs, an icon
					// appears and a trigger gives the docs away and sets goodDeed.
					if (playedToyBox == false && docsInHand == false) {
						playedToyBox = true;
					}
					if (docsInHand == true && onObject == false) {
						lastObject = hit.collider.gameObject;
						lastObject.SendMessage ("IconOn");
						onObject = true;
					}
					if (onObject == true) {
						if ((Cardboard.SDK.Triggered || Input.GetButtonDown("Fire2"))) {
								goodDeed = true;
								lastObject.SendMessage ("IconOff");
								AudioSource.PlayClipAtPoint (sfxPaper, new Vector3 (-0.5f, 0, 0));
								docsInInventory = false;
								docsInHand = false;
								lastObject = null;
								onObject = false;
						}
					}
				}
				
				// The armed toy box sends CardboardHit once, when the gaze reaches a
				// trigger-tagged object.
				if (playedToyBox == true) {
					if (Physics.Raycast (pos, fwd, out hit) && hit.transform.tag == "trigger") {
						toyBox.SendMessage ("CardboardHit");
						playedToyBox = false;
					}
				}
				
				// Check if matchBox has been gazed on
				if (Physics.Raycast (pos, fwd, out hit) && hit.transform.tag == "matchBox" && matchesInInventory == false && onObject == false) {
					lastObject = hit.collider.gameObject;
					lastObject.SendMessage ("IconOn");
					onObject = true;
				}
				
				// onObject and lastObject are shared with the toy box branch above, so this
				// trigger check uses whatever object set them.
				if (onObject == true) {
					if ((Cardboard.SDK.Triggered || Input.GetButtonDown("Fire2"))) {
							AudioSource.PlayClipAtPoint (sfxMatchBox, new Vector3 (-0.5f, 0, 0));
							if (room6Visited == true) {
								RoomAvailable (7);
							}
							lastObject.SendMessage ("Grab");
							lastObject = null;
							matchesInInventory = true;
							onObject = false;
					}
				}
			}
			
			// hit comes from the match box cast, so gazing at nothing removes the icon.
			if (onObject == true && hit.collider == null) {
				lastObject.SendMessage ("IconOff");
				lastObject = null;
				onObject = false;
			}
		}
		
		// Room3 starts once per entry; room3Started is reset on leaving, so it starts again on the
		// next visit.
		if (currentRoom == room3) {
			if (room3Started == false) {
				StartCoroutine (Room3 ());
				room3Started = true;
			}
		}
		if (currentRoom != room3) {
			if (room3Started == true) {
				room3Started = false;
			}
		}
		
		if (currentRoom == room4) {
			if (Physics.Raycast (pos, fwd, out hit) && hit.transform.tag == "documents" && docsInInventory == false && onObject == false) {
				// The documents are looked up by tag rather than taken from hit.
				lastObject = GameObject.FindGameObjectWithTag ("documents");
				lastObject.SendMessage ("IconOn");
				onObject = true;
			}
			
			if (onObject == true) {
				if ((Cardboard.SDK.Triggered || Input.GetButtonDown("Fire2"))) {
						AudioSource.PlayClipAtPoint (sfxPaper, new Vector3 (-0.5f, 0, 0));
						lastObject.SendMessage ("Grab");
						lastObject = null;
						docsInInventory = true;
						onObject = false;
				}
			}
			
			if (onObject == true && hit.collider == null) {
				lastObject.SendMessage ("IconOff");
				lastObject = null;
				onObject = false;
			}
			
			// Runs every frame in room4, but only writes the textures while the card's texture
			// differs from the dirty one.
			if (businessCard.GetComponent<Renderer>().material.mainTexture != businessCardDirt) {
				fpsBusinessCard.GetComponent<Renderer>().material.SetTexture("_MainTex", businessCardDirt);
				businessCard.GetComponent<Renderer>().material.SetTexture("_MainTex", businessCardDirt);
			}
		}
		
		// First visit only. StartTV is sent once. TV or CCTV gazes send AsSeenOn until the banging
		// box is seen, then the TV gives SeenOnGhostTv. A neverSleep gaze at any point ends the
		// room.
		if (currentRoom == room6) {
			if (room6Visited == false) {
				if (room6Active == false) {
					currentRoom.SendMessage ("StartTV");
					room6Active = true;
				}
				
				if (Physics.Raycast (pos, fwd, out hit) && room6Active == true) {
					if (room6OneDone == false) {
						if (hit.transform.tag == "tv") {
							PanelInactive ();
							currentRoom.SendMessage ("AsSeenOn", "TV");
						}
						if (hit.transform.tag == "cctv") {
							currentRoom.SendMessage ("AsSeenOn", "CCTV");
						}
						if (hit.transform.tag == "bangingBox") {
							currentRoom.SendMessage ("StopBanging");
							room6OneDone = true;
						}
					}
					if (room6OneDone == true && room6TwoDone == false) {
						if (hit.transform.tag == "tv") {
							currentRoom.SendMessage ("SeenOnGhostTv");
							room6TwoDone = true;
						}
					}
					if (room6Done == false) {
						if (hit.transform.tag == "neverSleep") {
							currentRoom.SendMessage ("NeverSleepSeen");
							// With matches, PanelActive(8) enables buttons 0 to 7. Without them,
							// PanelActive(7) enables 0 to 6, and button7 waits for the match box
							// pickup in room2.
							if (matchesInInventory) {
								PanelActive (8);
							}
							else PanelActive (7);
							room6Visited = true;
							room6Done = true;
						}
					}
				}
			}
		}
		
		// First room7 visit: walk targets and the key are usable until the key pickup starts the
		// ghost.
		if (room7Active == true) {
			if (room7Visited == false) {
				if (allowControl == true) {
					if (room7GhostStarted == false) {
						if (Physics.Raycast (pos, fwd, out hit) && hit.transform.tag == "walkable" && allowWalk == true && onObject == false) {
							lastObject = hit.transform.gameObject;
							lastObject.SendMessage ("IconOn");
							onObject = true;
						}
						
						if (onObject == true) {
							if ((Cardboard.SDK.Triggered || Input.GetButtonDown("Fire2"))) {
									// The walk destination is picked from the name of the current
									// hit, which can differ from lastObject.
									if (hit.transform.gameObject.name == "HospitalWalk") {
										player.SendMessage ("WalkTo", new Vector3 (0, 0.5f, 13.55f));
										lastObject.SendMessage ("IconOff");
									}
									if (hit.transform.gameObject.name == "HospitalWalk2") {
										player.SendMessage ("WalkToLift", new Vector3 (0, 0.5f, -2.15f));
										lastObject.SendMessage ("IconOff");
									}
									PanelInactive ();
									allowWalk = false;
									onObject = false;
									lastObject = null;
							}
						}
						if (onObject == true && hit.collider == null) {
								lastObject.SendMessage ("IconOff");
								lastObject = null;
								onObject = false;
						}
						// Taking the key sends StartGhost to the room and blocks further walking.
						if (Physics.Raycast (pos, fwd, out hit) && hit.transform.tag == "key" && keyInInventory == false && onObject == false) {
							lastObject = hit.collider.gameObject;
							lastObject.SendMessage ("IconOn");
							onObject = true;
						}
						if (onObject == true) {
							if ((Cardboard.SDK.Triggered || Input.GetButtonDown("Fire2"))) {
									allowWalk = false;
									AudioSource.PlayClipAtPoint (sfxKey, lastObject.transform.position);
									lastObject.SendMessage ("Grab");
									currentRoom.SendMessage ("StartGhost");
									keyInInventory = true;
									lastObject = null;
									room7GhostStarted = true;
									onObject = false;
							}
						}
						if (onObject == true && hit.collider == null) {
								lastObject.SendMessage ("IconOff");
								lastObject = null;
								onObject = false;
						}
					}
				}
			}
		}

		// Starts the good ending once, after the trip to room8a has restored control.
		if (pressed8 == true && allowControl == true && endingStarted == false) {
			if (currentRoom == room8a) {
				room8a.SendMessage ("GoodEnding", gameGui);
				allowInventoryControl = false;
				PanelInactive ();
				endingStarted = true;
			}
		}
		
		// allOver is set through AllOver; a trigger then reloads scene 0.
		if (allOver == true) {
			if ((Cardboard.SDK.Triggered || Input.GetButtonDown("Fire2"))) {
					Application.LoadLevel(0);
			}
		}
	}
	
	// All of the Functions

	public void NewRoomCheck (GameObject newRoom) {
		if (newRoom == room2) {
			toyBox = GameObject.FindGameObjectWithTag ("toyBox");
			room2Active = true;
		}
		else if (newRoom != room2) {
			room2Active = false;
		}
		
		// First room5 visit: the man walks, the lift light fails to off and the panel is disabled;
		// Room5Visited is the method here that re-enables it.
		if (newRoom == room5) {
			if (room5Visited == false) {
				theMan = GameObject.Find ("Man_Null");
				theMan.SendMessage ("Walk");
				StartCoroutine (LiftLightMalfunction (false));
				PanelInactive ();
			}
			else if (room5Visited == true) {
				theMan = GameObject.Find ("Man_Null");
				theMan.SendMessage ("ReturnToFloor");
			}
		}
		
		if (newRoom == room6) {
			if (room6Visited == true) {
				newRoom.SendMessage ("Visited");
			}
		}
		
		// First room7 visit: the light fails and walking is allowed; later visits only send
		// Visited.
		if (newRoom == room7) {
			if (room7Visited == false) {
				StartCoroutine (LiftLightMalfunction (false));
				allowWalk = true;
				room7Active = true;
			}
			else if (room7Visited == true) {
				newRoom.SendMessage ("Visited");
			}
		}
	}
	
	/// <summary>
	/// On the first visit it shows the business card, raises the blood to y 0.526 over 30 seconds,
	/// and polls the gaze every frame until a trigger is seen, which plays one metal bang. Later
	/// visits only swap the man's light cookie. It writes the shared pos and hit fields.
	/// </summary>
	public IEnumerator Room3 () {
		if (room3Visited == false) {
			bool objectSpotted = false;
			GameObject blood = GameObject.FindGameObjectWithTag ("blood");
			businessCard.SetActive(true);
			LeanTween.moveY (blood, 0.526f, 30);
			if (currentRoom == room3) {
				room3Visited = true;
			}
			// The loop yields each frame and runs until the trigger is seen, even after the player
			// leaves the room.
			while (objectSpotted == false) {
				pos = transform.position;
				Vector3 fwd = transform.TransformDirection(Vector3.forward) * rayDistance;
				if (Physics.Raycast (pos, fwd, out hit) && hit.transform.tag == "trigger") {
					AudioSource.PlayClipAtPoint (sfxBangMetal, new Vector3 (-1.4f, 1, -2), 1);
					objectSpotted = true;
					break;
				}
			yield return null;
			}
		}
		else {
			GameObject manShadowLight = GameObject.Find ("ManShadowLight");
			manShadowLight.GetComponent<Light>().cookie = manNoShadow;
		}
	}
	
	/// <summary>
	/// Gives buttons 0 to 7 only when room6 was visited and matches are held; otherwise 0 to 6.
	/// </summary>
	public void Room5Visited () {
		if (room6Visited == true && matchesInInventory == true) {
			PanelActive (8);
		}
		else PanelActive (7);
	}
	
	/// <summary>
	/// NewFloor calls this when leaving room5. It marks the room visited, so the next entry uses
	/// ReturnToFloor and the 25_Return music.
	/// </summary>
	public void LeftRoom5 () {
		theMan.SendMessage ("Floor5Over");
		StartCoroutine (LiftLightMalfunction (true));
		room5.SetActive(false);
		room5Started = false;
		room5Visited = true;
	}
	
	/// <summary>
	/// The doors shut in 0.25 seconds. Five seconds later room7 is marked visited, the light comes
	/// back and buttons 0 to 7 open.
	/// </summary>
	public IEnumerator SlamDoors () {
		LeanTween.moveX(doorLeft, -0.6f, 0.25f);
		LeanTween.moveX(doorRight, 0.6f, 0.25f);
		yield return new WaitForSeconds (5f);
		room7Visited = true;
		StartCoroutine (LiftLightMalfunction (true));
		PanelActive (8);
	}
	
	/// <summary>
	/// x of -0.6 and 0.6 is the closed door position; NewFloor opens them to -1.47 and 1.47.
	/// </summary>
	public void CloseDoors (float closeTime) {
		LeanTween.moveX(doorLeft, -0.6f, closeTime);
		LeanTween.moveX(doorRight, 0.6f, closeTime);
	}
	
	/// <summary>
	/// Activates the overlay, tweens its alpha and waits; it hides the overlay again only when the
	/// target alpha is exactly 0.
	/// </summary>
	public IEnumerator FadeTo (float alphaVal, float fadeTime) {
		if (fadeTo.activeInHierarchy == false) {
			fadeTo.SetActive(true);
		}
		LeanTween.alpha(fadeTo, alphaVal, fadeTime);
		yield return new WaitForSeconds (fadeTime);
		if (alphaVal == 0) {
			fadeTo.SetActive(false);
		}
	}
	
	/// <summary>
	/// First button0 press: enables buttons 0 to 6, restores the light, marks the doors open and
	/// removes the matches. started and control turn on after 0.25 seconds.
	/// </summary>
	public IEnumerator FirstFloor () {
		allowControl = false;
		PanelActive (7);
		StartCoroutine (LiftLightMalfunction (true));
		liftLight.GetComponent<Light>().color = originalColor;
		doorOpen = true;
		matchesInInventory = false;
		
		musicController.NewRoom ("room0");
		musicController.OpenRoom (2);
		
		yield return new WaitForSeconds (0.25f);
		started = true;
		allowControl = true;
	} 
	
	/// <summary>
	/// A normal trip closes the doors over 2 seconds, waits 2, swaps rooms, waits waitTime (5),
	/// opens the doors over 2 and waits 2: about 9 seconds without control. The room2 to room3 gas
	/// sequence adds 10.7, about 19.7 seconds. The room8b branch never restores control or
	/// doorOpen.
	/// </summary>
	public IEnumerator NewFloor (GameObject newRoom) {
		allowControl = false;
		AudioSource.PlayClipAtPoint (sfxButtonTap, new Vector3 (1.26f, 1.2f, -2), 0.3f);
		
		// pressed8 is set just before an exit press starts this, so only exit trips get the ending
		// music.
		if (pressed8 == true && newRoom == room8a) {
			musicController.NewRoom ("HappyEnd");
		}
		else if (newRoom == room5 && room5Visited == true) {
			musicController.NewRoom ("25_Return");
		}
		else musicController.NewRoom (newRoom.name);
		
		PanelReturn ();
		doorOpen = false;
		LeanTween.moveX(doorLeft, -0.6f, 2);
		LeanTween.moveX(doorRight, 0.6f, 2);
		
		// Leaving room7 before SlamDoors has marked it visited cuts the music instead of closing
		// the room track.
		if (currentRoom == room7 && room7Visited == false) {
			musicController.CutMusic ();
		}
		else musicController.CloseRoom (3);
		
		// On the first trip currentRoom is still null, so no closing sound plays and no room is
		// deactivated.
		if (currentRoom != null) {
			AudioSource.PlayClipAtPoint (sfxLiftDoorClosing, new Vector3 (0, 1, 0));
			currentRoom.SendMessage ("LightOff");
		}
		if (currentRoom == room2 && newRoom == room3) {
			StartCoroutine (LiftLightMalfunction (false));
			liftLight.GetComponent<Light>().color = newColor;
			PanelInactive ();
			AudioSource.PlayClipAtPoint (sfxGasLeak, new Vector3 (1.26f, 1.2f, -2), 0.3f);
			yield return new WaitForSeconds (10.7f);
			StartCoroutine (LiftLightMalfunction (true));
			liftLight.GetComponent<Light>().color = originalColor;
			if (room6Visited == true && matchesInInventory) {
				PanelActive (8);
			}
			else PanelActive (7);
		}
		
		yield return new WaitForSeconds (2f);
		
		if (currentRoom != null) {
			CurrentRoomButtonOff (currentRoom);
			if (currentRoom == room5) {
				LeftRoom5 ();
			}
			else if (currentRoom == room7) {
					room7Active = false;
					currentRoom.SetActive (false);
			}
			else currentRoom.SetActive (false);
		}
		
		newRoom.SetActive (true);
		NewRoomCheck (newRoom);

		AudioSource.PlayClipAtPoint (sfxLiftMoving, new Vector3 (0, 1.5f, -2));
		yield return new WaitForSeconds (waitTime);
		
		// Bad ending: 2 seconds, then 5 seconds of travel, 3 seconds, the light out, and 5 more
		// seconds before the doors open slowly over about 6.7 seconds.
		if (newRoom == room8b) {
			room8b.SendMessage ("BadEnding", gameGui);
			StartCoroutine (musicController.FadeSfx (Fade.In, 0.2f, 1.0f, 1));
			AudioSource.PlayClipAtPoint (sfxSlam, new Vector3 (0, 1.5f, -2.10f), 1);
			yield return new WaitForSeconds (3f);
			StartCoroutine (LiftLightMalfunction (false));
			businessCard.SetActive (false);
			yield return new WaitForSeconds (5f);
			LeanTween.moveX(doorLeft, -1.47f, 6.75f);
			LeanTween.moveX(doorRight, 1.47f, 6.55f);
			newRoom.SendMessage ("LightOn");
			currentRoom = newRoom;
		}
		else {
			LeanTween.moveX(doorLeft, -1.47f, 2);
			LeanTween.moveX(doorRight, 1.47f, 2);
			
			// A revisited room7 stays dark.
			if (newRoom == room7 && room7Visited == true ) {
			}
			else newRoom.SendMessage ("LightOn");
			
			// First room5 visit passes 24 to OpenRoom; every other room passes 2.
			if (newRoom == room5 && room5Visited == false) {
				musicController.OpenRoom (24);
			}
			else musicController.OpenRoom (2);

			AudioSource.PlayClipAtPoint (sfxLiftDoorOpen, new Vector3 (0, 1, 0));
			currentRoom = newRoom;
			CurrentRoomButton (currentRoom);
			
			yield return new WaitForSeconds (2);
			doorOpen = true;
			allowControl = true;
		}
	}
	
	/// <summary>
	/// Flickers the light through its On message for 1.5 seconds, then leaves it at 2.2 intensity
	/// or off.
	/// </summary>
	public IEnumerator LiftLightMalfunction (bool lightOn) {
		liftLight.SendMessage ("On", true);
		AudioSource.PlayClipAtPoint (sfxBrokenLight, new Vector3 (0, 2, -2));
		yield return new WaitForSeconds (1.5f);
		liftLight.SendMessage ("On", false);
		if (lightOn == true) {
			liftLight.GetComponent<Light>().intensity = 2.2f;
		}
		if (lightOn == false) {
			liftLight.GetComponent<Light>().intensity = 0;
		}
	}
	
	/// <summary>
	/// The light turns red for 5 seconds, then alarmActive clears, so button0 can start the alarm
	/// again.
	/// </summary>
	public IEnumerator AlarmActive () {
		AudioSource.PlayClipAtPoint (sfxButtonTap, new Vector3 (1.26f, 1.2f, -2), 0.3f);
		liftLight.GetComponent<Light>().color = newColor;
		yield return new WaitForSeconds (5f);
		liftLight.GetComponent<Light>().color = originalColor;
		alarmActive = false;
	}
	
	/// <summary>
	/// Reverses the collider swap made when the panel opened, so gaze hits the panel front again.
	/// </summary>
	public void PanelReturn () {
		backplate.GetComponent<Collider>().enabled = false;
		liftPanel.GetComponent<Collider>().enabled = true;
		StartCoroutine (liftPanel.PanelOff ());
		panelActive = false;
	}
	
	/// <summary>
	/// Item names "1", "2" and "3" mean match, docs and key; "4" clears all three; any other name
	/// does nothing. Setting one flag does not clear the others.
	/// </summary>
	public void InventoryInHand (GameObject item) {
		if (item.transform.name == "1") {
			matchInHand = true;
		}
		if (item.transform.name == "2") {
			docsInHand = true;
		}
		if (item.transform.name == "3") {
			keyInHand = true;
		}
		if (item.transform.name == "4") {
			matchInHand = false;
			docsInHand = false;
			keyInHand = false;
		}
	}
	
	public void MatchesInInventory (bool inInventory) {
		matchesInInventory = inInventory;
	}
	
	public void AllowWalk (bool allow) {
		allowWalk = allow;
	}
	
	public void MatchFalse () {
		matchInHand = false;
	}
	
	/// <summary>
	/// Names "1" to "3" close the item menu; any other value closes the remove menu.
	/// </summary>
	public void NullInventory (string itemToClose) {
		if (itemToClose == "1" || itemToClose == "2" || itemToClose == "3") {
			StartCoroutine (inventoryScript.CloseItems ());
		}
		else StartCoroutine (inventoryScript.CloseRemove ());
	}
	
	public void OnInventoryItem (bool onItem) {
		onInventoryItem = onItem;
	}
	
	public void AllowControl (bool allow) {
		allowControl = allow;
	}
	
	/// <summary>
	/// The 0.25-second delay keeps Update's close check off until after the current press.
	/// </summary>
	public IEnumerator CloseInspect () {
		yield return new WaitForSeconds (0.25f);
		inspectActive = true;
	}
	
	/// <summary>
	/// Clears panel access and buttons 0 to 7 with BaseOff; roomAvailable8 and button8 are left as
	/// they are.
	/// </summary>
	public void PanelInactive () {
		panelAccess = false;
		roomAvailable0 = false;
		roomAvailable1 = false;
		roomAvailable2 = false;
		roomAvailable3 = false;
		roomAvailable4 = false;
		roomAvailable5 = false;
		roomAvailable6 = false;
		roomAvailable7 = false;
		button0.SendMessage ("BaseOff", false);
		button1.SendMessage ("BaseOff", false);
		button2.SendMessage ("BaseOff", false);
		button3.SendMessage ("BaseOff", false);
		button4.SendMessage ("BaseOff", false);
		button5.SendMessage ("BaseOff", false);
		button6.SendMessage ("BaseOff", false);
		button7.SendMessage ("BaseOff", false);
	}
	
	/// <summary>
	/// avail is a count: it enables rooms 0 to avail-1, so 7 gives buttons 0 to 6. It only enables
	/// buttons, never disables them, and values above 9 add nothing.
	/// </summary>
	public void PanelActive (int avail) {
		panelAccess = true;
		for (int i = 0; i < avail; i++) {
			RoomAvailable (i);
		}
	}
	
	public void AllOver (bool over) {
		allOver = over;
	}
	
	/// <summary>
	/// Room 8 only sets the flag and sends no BaseOn; values outside 0 to 8 are ignored.
	/// </summary>
	public void RoomAvailable (int room) {
		if (room == 0) {
			button0.SendMessage ("BaseOn", true);
			roomAvailable0 = true;
		}
		else if (room == 1) {
			button1.SendMessage ("BaseOn", true);
			roomAvailable1 = true;
		}
		else if (room == 2) {
			button2.SendMessage ("BaseOn", true);
			roomAvailable2 = true;
		}
		else if (room == 3) {
			button3.SendMessage ("BaseOn", true);
			roomAvailable3 = true;
		}
		else if (room == 4) {
			button4.SendMessage ("BaseOn", true);
			roomAvailable4 = true;
		}
		else if (room == 5) {
			button5.SendMessage ("BaseOn", true);
			roomAvailable5 = true;
		}
		else if (room == 6) {
			button6.SendMessage ("BaseOn", true);
			roomAvailable6 = true;
		}
		else if (room == 7) {
			button7.SendMessage ("BaseOn", true);
			roomAvailable7 = true;
		}
		else if (room == 8) {
			roomAvailable8 = true;
		}
	}
	
	/// <summary>
	/// Marks the current floor's button; room8a and room8b have no button here.
	/// </summary>
	public void CurrentRoomButton (GameObject room) {
		if (room == room1) button1.SendMessage ("ButtonOn");
		else if (room == room2) button2.SendMessage ("ButtonOn");
		else if (room == room3) button3.SendMessage ("ButtonOn");
		else if (room == room4) button4.SendMessage ("ButtonOn");
		else if (room == room5) button5.SendMessage ("ButtonOn");
		else if (room == room6) button6.SendMessage ("ButtonOn");
		else if (room == room7) button7.SendMessage ("ButtonOn");
	}
	
	/// <summary>
	/// Returns the button of the floor being left to its off state.
	/// </summary>
	public void CurrentRoomButtonOff (GameObject room) {
		if (room == room1) button1.SendMessage ("OffState");
		else if (room == room2) button2.SendMessage ("OffState");
		else if (room == room3) button3.SendMessage ("OffState");
		else if (room == room4) button4.SendMessage ("OffState");
		else if (room == room5) button5.SendMessage ("OffState");
		else if (room == room6) button6.SendMessage ("OffState");
		else if (room == room7) button7.SendMessage ("OffState");
	}
}
