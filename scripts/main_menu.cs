/*
 * Runs the game's front menu as one MonoBehaviour that swaps between a main screen, an info
 * screen, a bus picker and a scrolling route picker using the bools bus_selection, route_selection
 * and info_screen. Update handles input and animation: touch-drag scrolling, easing the three car
 * models along x, back navigation on Escape, and pulsing the size of the play and arrow buttons.
 * OnGUI reads that state and draws the active screen in a fixed 1280x800 layout scaled to the
 * device. Unlocks come from the saved "mission_locker" count. Picking a route starts an async
 * scene load behind a spinner.
 */
using UnityEngine;
using System.Collections;

public class main_menu : MonoBehaviour 
{
	/// <summary>
	/// Index 0 to 2 of the bus on show. Update uses it for the car carousel and OnGUI for the lock
	/// checks. Being static, it keeps its value while the app runs, even across scene loads.
	/// </summary>
	[System.NonSerialized]
	public static int bus_no;
	/// <summary>
	/// Static horizontal scroll offset of the route list. Update's touch drag changes it, and OnGUI
	/// passes it through BeginScrollView and stores the result.
	/// </summary>
	[System.NonSerialized]
	public static Vector2 scrolpos=Vector2.zero;
	[System.NonSerialized]
	public static int ads_looper;
	public GameObject PlayServices;
	// Bus Selection
	public GameObject car1,car2,car3;
	public GUITexture bus_select;
	/// <summary>
	/// Eased carousel offset that chases bus_no*29 each frame in Update.
	/// </summary>
	float next_pos=0;
	
	
	// LoadingTexture
	public Texture2D loadingTexture;
	public float size = 70.0f;
	/// <summary>
	/// Spinner angle in degrees. It only grows while loading is true.
	/// </summary>
	float rotAngle =0;
	public float rotSpeed = 300.0f;
	public string level_to_load;
	/// <summary>
	/// Latch set on the first route click, so later clicks in the same scene cannot start a second
	/// load.
	/// </summary>
	bool once;
	
	// Animation shit for buttons
	float width=150;
	float height=175;
	float min_width=100;
	float max_width=175;
	float min_height=125;
	float max_height=200;
	bool flag_width;
	bool flag_height;
	
	/// <summary>
	/// Same pulse scheme for the next arrow on the bus screen. The set below it is for the prev
	/// arrow.
	/// </summary>
	float width1=60;
	float height1=75;
	float min_width1=45;
	float max_width1=130;
	float min_height1=60;
	float max_height1=145;
	bool flag_width1;
	bool flag_height1;
	
	float width2=60;
	float height2=75;
	float min_width2=45;
	float max_width2=130;
	float min_height2=60;
	float max_height2=145;
	bool flag_width2;
	bool flag_height2;
	
	// Animation shit for buttons
	
	
	public GUISkin skin;
	/// <summary>
	/// Reference resolution that all GUI rects are written in. OnGUI scales from it to the real
	/// screen.
	/// </summary>
	private float native_width=1280, native_height=800;
	public Texture2D bg;
	public GUIStyle play;
	public Rect playR;
	
	public GUIStyle setting;
	public Rect settingR=new Rect(0, 0, 270, 70);
	
	public GUIStyle morefun;
	public Rect morefunR=new Rect(0, 0, 270, 70);
	
	public GUIStyle signin; 
	public Rect signinR;
	public GUIStyle signedin; 
	
	
	public GUIStyle leaderboard;
	public Rect leaderboardR;
	
	public GUIStyle ach;
	public Rect achR;
	
	
	public GUIStyle info;
	public Rect infoR=new Rect(0, 0, 50, 50);
	
	public bool on_main;
	public bool bus_selection;
	public bool route_selection;
	/// <summary>
	/// Number of the chosen route. It is static, so it stays readable after the scene changes.
	/// </summary>
	[System.NonSerialized]
	public static int level_no;
	
	public Texture2D bus_bg;
	
	public GUIStyle next;
	public Rect nextR =new Rect(0, 0, 87,106); 
	
	public GUIStyle prev;
	public Rect prevR =new Rect(0, 0, 87,106);
	
	public GUIStyle home;
	public Rect homeR;
	
	public Texture2D xp;
	public Rect xpR =new Rect(0, 0, 250 ,70);
	
	public GUIStyle go_bus_selection;
	public Rect go_bus_selectionR =new Rect(0, 0, 120 ,70);
	
	public Rect next1R =new Rect(0, 0, 87,106);
	public Rect prev1R =new Rect(0, 0, 87,106);
	
	public Texture2D rank;
	public Rect rankR =new Rect(0, 0, 250 ,70);
	
	
	
	
	public GUIStyle level_box;
	public Rect level_boxR =new Rect(0, 0, 390 ,323);
	public Rect level_boxR1 =new Rect(0, 0, 300 ,250);
	
	public int max_route;
	/// <summary>
	/// Route page index. x eases toward next_route*1200 and is subtracted from most route button
	/// positions.
	/// </summary>
	int next_route=0;
	float x;
	
	public GUIStyle level_box1;
	public GUIStyle level_box2;
	public GUIStyle level_box3;

	
	
	/// <summary>
	/// Set while a held touch is over the bus graphic. It is consumed once every finger lifts.
	/// </summary>
	bool check = false;

	
	public GUIStyle test;
	public Rect testR =new Rect(0, 0, 100, 100);
	
	public Rect test1R = new Rect(80, 10, 275, 250);
	
	
	public float max_scroll_value = 0;
	
	public Rect barRect=new Rect(0, 00+220, 1276 , 375);
	
	public Rect insideViewRect;
	public Rect viewRect;
	public Touch touch;
	
	GUIStyle scroll_style;	
	
	// loading
	public bool loading;
	public Texture2D loading_tex;
	public Texture2D lock_tex1;
	public Texture2D lock_tex2;
	public Texture2D lock_tex3;
	public Texture2D lock_tex4;
	
	//music
	public GUIStyle music;
	public Rect musicR =new Rect(0, 0,100,100);
	public bool isMusicMute;
	
	public GUIStyle nextBtn;
	public Rect nextBtnR=new Rect(0,0,250,70);
	
	/// <summary>
	/// Saved XP total, read once in Start and shown as a label on the bus screen.
	/// </summary>
	int xp_label;
	public Rect xp_labelR = new Rect(0, 0, 0, 0);
	
	string rank_label;
	public Rect rank_labelR = new Rect(0, 0, 0, 0);
	
	/// <summary>
	/// Unlock flags for bus 1 and bus 2, set from the rank in Start.
	/// </summary>
	bool bus2_allow =false;
	bool bus3_allow =false;
	public Texture2D lock_tex;
	public Rect lock_texR =new Rect(0, 0,100,100);
	
	public Rect locked_label = new Rect(0, 0, 0, 0);
	public Texture2D info_tex;
	
	
	/// <summary>
	/// True while the info image covers the screen. Escape clears it.
	/// </summary>
	bool info_screen = false;
	bool ad_shown = false;
	
	public Rect fazool;
	public GUIStyle exitStyle;
	public Rect ExitRect;
	
	public Rect titalR;
	public Texture2D titalTexture;
	
	/// <summary>
	/// Forces the landscape-left orientation before anything is drawn.
	/// </summary>
	public void  Awake()
	{
		Screen.orientation=ScreenOrientation.LandscapeLeft;
	}
	
	
	
		
	public void  OnEnable()
	{
	}

	// Use this for initialization
	public void  Start () 
	{
		// Keeps the screen from dimming while the menu is open.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		once=false;
		
		// A saved "yes" means muted. The music button's normal look is swapped to its active state
		// for muted and to its focused state for unmuted, and the result is copied to GameManager.
		if(PlayerPrefs.GetString("Music")=="yes")
		{
			isMusicMute=true;
			music.normal=music.active;
		}
		else
		{
			isMusicMute=false;
			music.normal=music.focused;
		}
		GameManager.isMusicMute=isMusicMute;
		
		xp_label=PlayerPrefs.GetInt("total_xp");
		
		int rank=0;
			
		// Completed-mission count mapped to a rank name and bus unlocks. For example, 12 falls in
		// 10–16, giving "Expert" and bus 1. A value of 21 or more gives "Elite" and unlocks both
		// buses.
		rank=PlayerPrefs.GetInt("mission_locker");
				
		if(rank<=3)
		{
				rank_label="Newbie";
		}
		else if(rank>=4&&rank<=9)
		{
			
				rank_label="Mature";
		}
		else if(rank>=10&&rank<=16)
		{
				bus2_allow=true;
				rank_label="Expert";
		}
		else if(rank>=17&&rank<=20)
		{
				bus2_allow=true;
				rank_label="Master";
		}
		else if(rank>=21)
		{
				bus2_allow=true;
				bus3_allow=true;
				rank_label="Elite";
		}
		// Creates an empty object and attaches a component named AdmobInterstitial to it by string
		// name.
		GameObject adMobObject = new GameObject();

		adMobObject.AddComponent("AdmobInterstitial");
	}
	
	
	// Update is called once per frame
	public void  Update () 
	{
  	 // Only the first touch scrolls. A move of +10 px changes scrolpos.x by -40, so the view moves
  	 // four times the finger distance, in the opposite direction.
  	 if (Input.touchCount > 0) 
		{
			 touch = Input.touches[0];
			
			if(touch.phase==TouchPhase.Moved)
			{
				scrolpos.x =scrolpos.x+(touch.deltaPosition.x*-4);
			}
			
		}
		// The carousel targets 29 units per bus. At bus_no 1 the target is 29, so car2 settles at
		// 0.6 while car1 goes to -28.4 and car3 to 29.6. Each frame closes 10% of the gap.
		if(next_pos!=bus_no*29)
		{
		next_pos=Mathf.Lerp(next_pos,bus_no*29,0.1f);
		}
		
		float x0=0.6f-next_pos;
		Vector3 temp=car1.transform.position;
		temp.x=x0;
		car1.transform.position=temp;
		
		float x1=29.6f-next_pos;
		Vector3 temp1=car2.transform.position;
		temp1.x=x1;
		car2.transform.position=temp1;
		
		float x2=58.6f-next_pos;
		Vector3 temp2=car3.transform.position;
		temp2.x=x2;
		car3.transform.position=temp2;
		
		// Escape acts as Back. The bus screen returns to main, routes return to the bus screen,
		// and info closes. On the main screen it spawns an interstitial object and quits after a
		// delay.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(bus_selection)
				bus_selection=false;
			else if(route_selection)
			{
				route_selection=false;
				bus_selection=true;
			}
			else if(info_screen)
				info_screen=false;
			else 
			{
				GameObject adMobObject = new GameObject();
				adMobObject.AddComponent("AdmobInterstitial");
				StartCoroutine(showAdAndExit());
			}
		}
		
		// Eases the route offset 20% of the way each frame.
		if(x!=next_route*1200)
		{
			x=Mathf.Lerp(x,next_route*1200,0.2f);
			
		}
		
		
		if(loading)
		rotAngle += rotSpeed*Time.deltaTime; 
		
		///////////////////////////////////////////FOR ANIMATIONS USE
		
		if(flag_width==false&&width>102)
		{width=Mathf.Lerp(width,min_width,0.05f);}
		else
		{width=Mathf.Lerp(width,max_width,0.05f);}
		
		// Lerp never quite reaches its target, so the direction flips at thresholds just inside
		// the bounds. Width shrinks toward 100 until it reaches 102 or less, then grows toward 175
		// until it passes 173, and repeats. This makes a steady pulse.
		if(width<=102)
		{flag_width=true;}
		
		else if(width>173&&flag_width==true)
		{flag_width=false;}
		
		////////////////////
		
		if(flag_height==false&&height>127)
		{height=Mathf.Lerp(height,min_height,0.05f);}
		else
		{height=Mathf.Lerp(height,max_height,0.05f);}
		
		if(height<=127)
		{flag_height=true;}
		
		else if(height>198&&flag_height==true)
		{flag_height=false;}
		
		///// bus BT1
		
		if(bus_selection)
		{if(flag_width1==false&&width1>47)
		{width1=Mathf.Lerp(width1,min_width1,0.05f);}
		else
		{width1=Mathf.Lerp(width1,max_width1,0.05f);}
		
		// The arrow pulses run only while the bus screen is open. The same 2-unit margins against
		// the min and max bounds decide when each direction flips.
		if(width1<=47)
		{flag_width1=true;}
		
		else if(width1>128&&flag_width1==true)
		{flag_width1=false;}
		
		////////////////////
		
		
		if(flag_height1==false&&height1>62)
		{height1=Mathf.Lerp(height1,min_height1,0.05f);}
		else
		{height1=Mathf.Lerp(height1,max_height1,0.05f);}
		
		if(height1<=62)
		{flag_height1=true;}
		
		else if(height1>143&&flag_height1==true)
		{flag_height1=false;}
		
		
		//BT2

		if(flag_width2==false&&width2>47)
		{width2=Mathf.Lerp(width2,min_width2,0.05f);}
		else
		{width2=Mathf.Lerp(width2,max_width2,0.05f);}
		
		if(width2<=47)
		{flag_width2=true;}
		
		else if(width2>128&&flag_width2==true)
		{flag_width2=false;}
		
		////////////////////
		
		
		if(flag_height2==false&&height2>62)
		{height2=Mathf.Lerp(height2,min_height2,0.05f);}
		else
		{height2=Mathf.Lerp(height2,max_height2,0.05f);}
		
		if(height2<=62)
		{flag_height2=true;}
		
		else if(height2>143&&flag_height2==true)
		{flag_height2=false;}
		}
		
		////////////////////////////////
		
		
	}
	
	public void  OnGUI(){
		
		
		
		// The loading screen is drawn before any GUI.matrix is set, so it uses real screen pixels
		// instead of the 1280x800 layout.
		if(loading)
		{
			
		
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),loading_tex);
			
			// The pivot and the spinner rect share the same centre, 105 px below the screen
			// middle, so the texture turns in place.
			Vector2 pivot = new Vector2((Screen.width/2),Screen.height/2+105);
			GUIUtility.RotateAroundPivot(rotAngle%360, pivot);
			GUI.DrawTexture(new Rect((Screen.width-size)/2, (Screen.height-size)/2+105, size, size), loadingTexture);
			
			
			
		}
		else
		{
			// Scale factors from the 1280x800 layout to the device. On a 1920x1200 screen both are
			// 1.5, and every rect below is multiplied by that.
			float svx=Screen.width/native_width;
			float svy=Screen.height/native_height;
			GUI.matrix=Matrix4x4.TRS (new Vector3 (0, 0, 0), Quaternion.identity, new Vector3 (svx, svy, 1));
			
			if(!bus_selection&&!route_selection&&!info_screen)
			{
				GUI.DrawTexture(new Rect(0, 0, native_width, native_height),bg);
				
				GUI.DrawTexture(titalR,titalTexture);
				
				// An invisible-text button over the fazool rect that also opens the info screen.
				if(GUI.Button(fazool,"",info))
				{
					Camera.main.SendMessage("Click");
					info_screen=true;
				}
				
				
				
				// Offsetting by half the pulsing size keeps the button centred at (1055, 305). For
				// example, width 150 gives x 980 and a right edge of 1130.
				if(GUI.Button(new Rect(880+(175-(width/2)), 105+(200-(height/2)), width, height), "", play))
				{
					Camera.main.SendMessage("Click");
					bus_selection=true;
				}
				
				//MORE FUN
				if(GUI.Button(morefunR, "", morefun))
				{
					Camera.main.SendMessage("Click");
					
					// Opens a store search page in the device's browser.
					Application.OpenURL("https://play.google.com/store/search?q=torsarex%203d");
					
				}
				
				// info
				if(GUI.Button(infoR, "", info))
				{	Debug.Log("button info press");
					info_screen=true;
					Camera.main.SendMessage("Click");
				}
				
			 //   music tab
			
				if(GUI.Button(musicR, "", music))
				{	
					Camera.main.SendMessage("Click");
					// Flips mute, swaps the button look, saves the choice under "Music" and pushes
					// it to GameManager, so it holds on the next start.
					if(!isMusicMute)
					{
					music.normal=music.active;
					isMusicMute=true;
					PlayerPrefs.SetString("Music","yes");
					GameManager.isMusicMute=true;
					}
					else
					{
					music.normal=music.focused;
					isMusicMute=false;
					PlayerPrefs.SetString("Music","no");
					GameManager.isMusicMute=false;
					}
			        
				}
				
			}
			// Drawn after the main screen branch, which is skipped while info_screen is true, so
			// the info image is the only thing shown.
			if(info_screen)
			{
			
				 GUI.DrawTexture(new Rect(0, 0, native_width, native_height),info_tex);
				 
			}
			
			if(bus_selection)
			{
				GUI.DrawTexture(xpR,xp);
				GUI.DrawTexture(rankR,rank);
				
				// XP and rank labels use the skin's fourth custom style.
				GUI.Label(xp_labelR,xp_label.ToString(),skin.customStyles[3]);
 				
				GUI.Label(rank_labelR,rank_label,skin.customStyles[3]);
				
				// A locked bus gets a padlock and the name of the rank it needs, Expert for bus 1
				// and Elite for bus 2.
				if(bus_no==1&&bus2_allow==false)
				{
					GUI.DrawTexture(lock_texR,lock_tex);
					GUI.Label(locked_label,"Expert",skin.customStyles[7]);
				}
				if(bus_no==2&&bus3_allow==false)
				{
					GUI.DrawTexture(lock_texR,lock_tex);
					GUI.Label(locked_label,"Elite",skin.customStyles[7]);
				}
				///////////UI//////////////
				////////UI/////////
				
				if(bus_no<2)
				{

				// Shown only below bus 2, and centred at (1200, 400) while it pulses. The modulo
				// keeps bus_no in 0 to 2.
				if(GUI.Button(new Rect(1110+(90-(width1/2)), 305+(95-(height1/2)), width1, height1), "", next))
					{
						Camera.main.SendMessage("Click");
						bus_no++;
						bus_no%=3;
					} 
				
				}
				
				if(bus_no>0)
				{ 
				// Shown only above bus 0, and centred at (66, 391) while it pulses.
				if(GUI.Button(new Rect(-24+(90-(width2/2)), 296+(95-(height2/2)), width2, height2), "", prev))
					{
						Camera.main.SendMessage("Click");
						if(bus_no==0)
						bus_no=2;
						else 
						bus_no--; 
						
						bus_no%=3;
					}
				}
				// Returns to the main screen from the bus picker.
				if(GUI.Button(homeR, "", home))
				{
					Camera.main.SendMessage("Click");
					bus_selection=false;
					route_selection=false;
				}
				
				// The continue button appears only for an unlocked bus. Its test matches the
				// release-tap test further down.
				if(bus_no==0||(bus_no==1&&bus2_allow==true)||(bus_no==2&&bus3_allow==true))
				{
				if(GUI.Button(nextBtnR, "", nextBtn))
				{	
					Camera.main.SendMessage("Click");
					bus_selection=false;
					route_selection=true;
					
				}}
				
				// A touch counts as a tap on the bus only after it has moved or been held past its
				// first frame over the bus_select GUITexture.
				if(Input.touchCount>0)
				{
					for(int i=0;i<Input.touchCount ;i++)
					{
						if(Input.GetTouch(i).phase!=TouchPhase.Began)
						{
						if(bus_select.HitTest(Input.GetTouch (i).position))
							check=true;
						}
					 
					}
				} 
				else
				{
					// Acts on release: with no touches left and check set, it advances just like
					// the continue button.
					if(check==true)
					{
					check=false;
					// This is the same unlock rule as the nextBtn button above and must stay in step
					// with it. Bus 0 is always open, bus 1 needs bus2_allow and bus 2 needs bus3_allow.
					if(bus_no==0||(bus_no==1&&bus2_allow==true)||(bus_no==2&&bus3_allow==true))
					{
						bus_selection=false;
						route_selection=true;
					}
					}
				}
				
				
			}
			
			/////////to select
			if(route_selection)
			{		
					// BACKGROUND
					GUI.DrawTexture(new Rect(0, 0, native_width, native_height),bus_bg);
					
					
					// Drops both picker flags, so the main screen shows on the next pass.
					if(GUI.Button(homeR, "", home))
					{
						Camera.main.SendMessage("Click");
						bus_selection=false;
						route_selection=false;
					}
					
					scroll_style= skin.GetStyle("horizontalscrollbar");
	
					// Everything up to EndScrollView sits in scroll content coordinates, offset by
					// scrolpos.
					scrolpos = GUI.BeginScrollView(viewRect, scrolpos, insideViewRect);
					////////////////////////////////////ROUTE 1
					int i=PlayerPrefs.GetInt("mission_locker");
					
					// Route 1 is always open. Route n needs a saved mission_locker of at least n.
					// Each click plays the click sound, asks this object to hide ads, shows the
					// spinner and starts the async load.
					if(GUI.Button(new Rect(80-x, 10, 340, 300), "", level_box))
			        if(once==false)
						{Camera.main.SendMessage("Click");
						gameObject.SendMessage("hide_ads");
						level_to_load="1";
						loading=true;
						StartCoroutine(load_level());
						once=true;
						level_no=1;
						}
					
					/////////////////////////////////ROUTE 2
					if(i>=2)
					{
					// Routes are spaced 400 units apart with 340-wide boxes. A locked route shows
					// a padlock image instead of a button.
					if(GUI.Button(new Rect(480-x, 10, 340, 300), "", level_box))
		            if(once==false)
						{Camera.main.SendMessage("Click");
						gameObject.SendMessage("hide_ads");
						level_to_load="2";
						loading=true;
						StartCoroutine(load_level());
						once=true;
						level_no=2;
						}
					}
					else
					GUI.DrawTexture(new Rect(480, 10, 340, 300),lock_tex1);
					/////////////////////////////////////////
					
					
					
					/////////////////////////////////ROUTE 3
					if(i>=3)
					{
					if(GUI.Button(new Rect(880-x, 10.6f, 340, 300), "", level_box))
		            if(once==false)
						{Camera.main.SendMessage("Click");
						gameObject.SendMessage("hide_ads");
						level_to_load="3";
						loading=true;
						StartCoroutine(load_level());
						once=true;
						level_no=3;
						}
					}
					else
					GUI.DrawTexture(new Rect(880, 10, 340, 300),lock_tex1);
					/////////////////////////////////////////
					
					/////////////////////////////////ROUTE 4
					if(i>=4)
					{
					if(GUI.Button(new Rect(1280-x, 10.6f, 340, 300), "", level_box))
		            if(once==false)
						{Camera.main.SendMessage("Click");
						gameObject.SendMessage("hide_ads");
						level_to_load="4";
						loading=true;
						StartCoroutine(load_level());
						once=true;
						level_no=4;
						}
					}
					else
					GUI.DrawTexture(new Rect(1280, 10, 340, 300),lock_tex1);
					/////////////////////////////////////////
					
					/////////////////////////////////////////ROUTE 5
					if(i>=5)
					{
					if(GUI.Button(new Rect(1680-x, 10.6f, 340, 300), "", level_box))
		            if(once==false)
						{Camera.main.SendMessage("Click");
						gameObject.SendMessage("hide_ads");
						level_to_load="5";
						loading=true;
						StartCoroutine(load_level());
						once=true;
						level_no=5;
						}
					}
					else
					GUI.DrawTexture(new Rect(1680, 10, 340, 300),lock_tex1);
					/////////////////////////////////ROUTE 6
					
					if(i>=6)
					{
					if(GUI.Button(new Rect(2080-x, 10.6f, 340, 300), "", level_box))
		            if(once==false)
						{Camera.main.SendMessage("Click");
						    gameObject.SendMessage("hide_ads");
							level_to_load="6";
							loading=true;
							StartCoroutine(load_level());
							once=true;
							level_no=6;
						}
					}
					else
					GUI.DrawTexture(new Rect(2080, 10, 340, 300),lock_tex1);
					////////////////////////////////ROUTE 7
					
					if(i>=7)
					{
					if(GUI.Button(new Rect(2480-x, 10.6f, 340, 300), "", level_box))
		            if(once==false)
						{Camera.main.SendMessage("Click");
						gameObject.SendMessage("hide_ads");
						level_to_load="7";
						loading=true;
						StartCoroutine(load_level());
						once=true;
						level_no=7;
						}
					}
					else
					GUI.DrawTexture(new Rect(2480, 10, 340, 300),lock_tex1);
					///////////////////////////////////ROUTE 8
					
					if(i>=8)
					{
					// From route 8 onward, the buttons use level_box1 and the locks use lock_tex2
					// in place of level_box and lock_tex1.
					if(GUI.Button(new Rect(2880-x, 10.6f, 340, 300), "", level_box1))
		            if(once==false)
						{Camera.main.SendMessage("Click");
						gameObject.SendMessage("hide_ads");
						level_to_load="8";
						loading=true;
						StartCoroutine(load_level());
						once=true;
						level_no=8;
						}
					}
					else
					GUI.DrawTexture(new Rect(2880, 10, 340, 300),lock_tex2);
					///////////////////////////////////////ROUTE 9
					
					if(i>=9)
					{
					if(GUI.Button(new Rect(3280-x, 10.6f, 340, 300), "", level_box1))
		            if(once==false)
						{Camera.main.SendMessage("Click");
						gameObject.SendMessage("hide_ads");
						level_to_load="9";
						loading=true;
						StartCoroutine(load_level());
						once=true;
						level_no=9;
						}
					}
					else
					GUI.DrawTexture(new Rect(3280, 10, 340, 300),lock_tex2);
					//////////////////////////////////ROUTE 10
					
					if(i>=10)
					{
					if(GUI.Button(new Rect(3680-x, 10.6f, 340, 300), "", level_box1))
		            if(once==false)
						{Camera.main.SendMessage("Click");
						gameObject.SendMessage("hide_ads");
						level_to_load="10";
						loading=true;
						StartCoroutine(load_level());
						once=true;
						level_no=10;
						}
					}
					else
					GUI.DrawTexture(new Rect(3680, 10, 340, 300),lock_tex2);
					/////////////////////////////////////ROUTE 11
					
					if(i>=11)
					{
					if(GUI.Button(new Rect(4080-x, 10.6f, 340, 300), "", level_box1))
		            if(once==false)
						{Camera.main.SendMessage("Click");
						gameObject.SendMessage("hide_ads");
						level_to_load="11";
						loading=true;
						StartCoroutine(load_level());
						once=true;
						level_no=11;
						}
					}
					else
					GUI.DrawTexture(new Rect(4080, 10, 340, 300),lock_tex2);
					///////////////////////////////////ROUTE 12
					
					if(i>=12)
					{
					if(GUI.Button(new Rect(4480-x, 10.6f, 340, 300), "", level_box1))
		            if(once==false)
						{Camera.main.SendMessage("Click");
						gameObject.SendMessage("hide_ads");
						level_to_load="12";
						loading=true;
						StartCoroutine(load_level());
						once=true;
						level_no=12;
						} 
					}
					else
					GUI.DrawTexture(new Rect(4480, 10, 340, 300),lock_tex2);
					
					//////////////////////////////////ROUTE 13
					
					if(i>=13)
					{
					if(GUI.Button(new Rect(4880, 10.6f, 340, 300), "", level_box1))
		            if(once==false)
						{Camera.main.SendMessage("Click");
						gameObject.SendMessage("hide_ads");
						level_to_load="13";
						loading=true;
						StartCoroutine(load_level());
						once=true;
						level_no=13;
						} 
					}
					else
					GUI.DrawTexture(new Rect(4880, 10, 340, 300),lock_tex2);
					
					//////////////////////////////////ROUTE 14
					
					if(i>=14)
					{
					if(GUI.Button(new Rect(5280-x, 10.6f, 340, 300), "", level_box1))
		            if(once==false)
						{Camera.main.SendMessage("Click");
						gameObject.SendMessage("hide_ads");
						level_to_load="14";
						loading=true;
						StartCoroutine(load_level());
						once=true;
						level_no=14;
						} 
					}
					else
					GUI.DrawTexture(new Rect(5280, 10, 340, 300),lock_tex2);
					
					
					//////////////////////////////////ROUTE 15
					
					if(i>=15)
					{
					if(GUI.Button(new Rect(5680-x, 10.6f, 340, 300), "", level_box1))
		            if(once==false)
						{Camera.main.SendMessage("Click");
						gameObject.SendMessage("hide_ads");
						level_to_load="15";
						loading=true;
						StartCoroutine(load_level());
						once=true;
						level_no=15;
						} 
					}
					else
					GUI.DrawTexture(new Rect(5680, 10, 340, 300),lock_tex2);
					
					
					//////////////////////////////////ROUTE 16
					
					if(i>=16)
					{
					if(GUI.Button(new Rect(6080-x, 10.6f, 340, 300), "", level_box1))
		            if(once==false)
						{Camera.main.SendMessage("Click");
						gameObject.SendMessage("hide_ads");
						level_to_load="16";
						loading=true;
						StartCoroutine(load_level());
						once=true;
						level_no=16;
						} 
					}
					else
					GUI.DrawTexture(new Rect(6080, 10, 340, 300),lock_tex2);
					//////////////////////////////////ROUTE 17
					
					if(i>=17)
					{
					if(GUI.Button(new Rect(6480-x, 10.6f, 340, 300), "", level_box1))
		            if(once==false)
						{Camera.main.SendMessage("Click");
						gameObject.SendMessage("hide_ads");
						level_to_load="17";
						loading=true;
						StartCoroutine(load_level());
						once=true;
						level_no=17;
						// Routes 17 to 20 also save their route number under "TimerLevel".
						PlayerPrefs.SetString("TimerLevel", "17");
						} 
					}
					else
					GUI.DrawTexture(new Rect(6480, 10, 340, 300),lock_tex2);
					
					//////////////////////////////////ROUTE 18
					
					if(i>=18)
					{
					if(GUI.Button(new Rect(6880-x, 10.6f, 340, 300), "", level_box1))
		            if(once==false)
						{Camera.main.SendMessage("Click");
						gameObject.SendMessage("hide_ads");
						// Route 18 loads scene "3" and sets level_no 3, while saving "18" as
						// TimerLevel. Routes 19 and 20 do the same with scenes 2 and 1.
						level_to_load="3";
						loading=true;
						StartCoroutine(load_level());
						once=true;
						level_no=3;
						PlayerPrefs.SetString("TimerLevel", "18");
						} 
					}
					else
					GUI.DrawTexture(new Rect(6880, 10, 340, 300),lock_tex2);
					
					//////////////////////////////////ROUTE 19
					
					if(i>=19)
					{
					if(GUI.Button(new Rect(7280-x, 10.6f, 340, 300), "", level_box1))
		            if(once==false)
						{Camera.main.SendMessage("Click");
						gameObject.SendMessage("hide_ads");
						level_to_load="2";
						loading=true;
						StartCoroutine(load_level());
						once=true;
						level_no=2;
						PlayerPrefs.SetString("TimerLevel", "19");
						} 
					}
					else
					GUI.DrawTexture(new Rect(7280, 10, 340, 300),lock_tex2);
					
					//////////////////////////////////ROUTE 20
					
					if(i>=20)
					{
					if(GUI.Button(new Rect(7680-x, 10.6f, 340, 300), "", level_box1))
		            if(once==false)
						{Camera.main.SendMessage("Click");
						gameObject.SendMessage("hide_ads");
						level_to_load="1";
						loading=true;
						StartCoroutine(load_level());
						once=true;
						level_no=1;
						PlayerPrefs.SetString("TimerLevel", "20");
						} 
					}
					else
					GUI.DrawTexture(new Rect(7680, 10, 340, 300),lock_tex2);
					
					
					
					/////////////////////////////END
					
					 GUI.Label(new Rect(200, 2, 100, 100),"Route 1",skin.customStyles[4]);
					 
					// Each title sits 120 units right of its box's left edge, 400 units apart like
					// the boxes.
					GUI.Label(new Rect(600, 2, 100, 100),"Route 2",skin.customStyles[4]);
					
					 GUI.Label(new Rect(1000, 2, 100, 100),"Route 3",skin.customStyles[4]);
						
					 GUI.Label(new Rect(1400, 2, 100, 100),"Route 4",skin.customStyles[4]);
					 
					 GUI.Label(new Rect(1800, 2, 100, 100),"Route 5",skin.customStyles[4]);
					 
					 GUI.Label(new Rect(2200, 2, 100, 100),"Route 6",skin.customStyles[4]);
					 
					 GUI.Label(new Rect(2600, 2, 100, 100),"Route 7",skin.customStyles[4]);
					 
					 GUI.Label(new Rect(3000, 2, 100, 100),"Route 8",skin.customStyles[4]);
					 
					 GUI.Label(new Rect(3400, 2, 100, 100),"Route 9",skin.customStyles[4]); 
					 
					 GUI.Label(new Rect(3800, 2, 100, 100),"Route 10",skin.customStyles[4]); 
					 
					 GUI.Label(new Rect(4200, 2, 100, 100),"Route 11",skin.customStyles[4]); 
					 
					 GUI.Label(new Rect(4600, 2, 100, 100),"Route 12",skin.customStyles[4]); 
					 
					 GUI.Label(new Rect(5000, 2, 100, 100),"Route 13",skin.customStyles[4]); 
					 
					 GUI.Label(new Rect(5400, 2, 100, 100),"Route 14",skin.customStyles[4]); 

					 GUI.Label(new Rect(5800, 2, 100, 100),"Route 15",skin.customStyles[4]); 
					 
					 GUI.Label(new Rect(6200, 2, 100, 100),"Route 16",skin.customStyles[4]);
					 
					 GUI.Label(new Rect(6600, 2, 100, 100),"Route 17",skin.customStyles[4]); 
					 
					 GUI.Label(new Rect(7000, 2, 100, 100),"Route 18",skin.customStyles[4]); 
					 
					 GUI.Label(new Rect(7400, 2, 100, 100),"Route 19",skin.customStyles[4]); 
					 
					 GUI.Label(new Rect(7800, 2, 100, 100),"Route 20",skin.customStyles[4]); 
					
					
					
					////////////////////////////////////////////END OF ROUTE	
					
						
					
					
					
					
					GUI.EndScrollView();
					
					// A click sets loading partway through OnGUI, so this cover hides the rest of
					// that pass. From the next pass the spinner branch takes over.
					if(loading)
						GUI.DrawTexture(new Rect(0,0,native_width,native_height),loading_tex);
				}
		}
	}
	
	/// <summary>
	/// Loads the scene named by the level_to_load string asynchronously and resumes once the load
	/// finishes.
	/// </summary>
	public IEnumerator load_level()
	{
		
		AsyncOperation async=Application.LoadLevelAsync(level_to_load);
		yield return async;
		
	}
	
	/// <summary>
	/// Waits two seconds of scaled time before quitting.
	/// </summary>
	public IEnumerator showAdAndExit()
	{
		yield return new WaitForSeconds(2);
		Application.Quit();
		
	}
	
	
}
