/*
 * Runs a vehicle selection screen. Start finds scene objects by name, sizes GUITexture insets from
 * Screen.width, leaves only variant 1 of each of five rows active, records row unlocks in
 * PlayerPrefs from the LevelsUnlocked count, and hides lock overlays. Each left click in Update
 * goes first to clickButtons, which hit-tests the three swatches, the store and the share button
 * in screen space, and then to a physics raycast that stores the hit object's name in selectedbike
 * and leaves the scene. Update also swaps swatch, name and detail textures according to
 * SelectCar.clickCount, which Start resets to 0. Row 2 is gated everywhere by the share button's
 * active state, and rows 3 to 5 are gated by LevelsUnlocked.
 */
using UnityEngine;
using System.Collections;

public class selectedBikeData : MonoBehaviour {
	
	
	/// <summary>
	/// Set to the raycast-hit name, such as "flight23", just before a scene load. Because it is
	/// static, the value outlives this scene.
	/// </summary>
	public static string selectedbike;
	/// <summary>
	/// Reused on every click; hit is read only when Physics.Raycast returns true.
	/// </summary>
	private RaycastHit hit = new RaycastHit ();
	private Ray ray = new Ray();

	/// <summary>
	/// Fifteen objects, five rows of three variants, found under names like "flight1.1". Update
	/// matches raycast hits by transform-name strings such as "flight11", not through these
	/// references.
	/// </summary>
	private GameObject flight11;
	private GameObject flight12;
	private GameObject flight13;
	private GameObject flight21;
	private GameObject flight22;
	private GameObject flight23;
	private GameObject flight31;
	private GameObject flight32;
	private GameObject flight33;
	private GameObject flight41;
	private GameObject flight42;
	private GameObject flight43;
	private GameObject flight51;
	private GameObject flight52;
	private GameObject flight53;
	
	/// <summary>
	/// Three swatch buttons. Clicking one picks that variant in every unlocked row, and Update
	/// retextures them to match the row chosen by SelectCar.clickCount.
	/// </summary>
	private GUITexture f11;
	private GUITexture f12;
	private GUITexture f13;
	private GameObject f1btns;
	private GameObject f2btns;
	private GUITexture bg;
	private GUITexture fb;
	private GUITexture flightname;
	private GUITexture flightdetails;
	private GUITexture store;
	
	private GUITexture lockTex3;
	private GUITexture lockTex4;
	private GUITexture lockTex5;
	
	private GUITexture complete3;
	private GUITexture complete6;
	private GUITexture complete9;
	private GUITexture fbShareButton;
	private GUITexture unlockthree;
	private GUITexture unlockfour;
	private GUITexture unlockfive;
	
	private int bikesUnlocked;
	/// <summary>
	/// Guards the PlayerPrefs write in gpluswait so it happens at most once per instance.
	/// </summary>
	private bool gplusClicked;
	/// <summary>
	/// Picks the destination in goToOtherLevel and is cleared once that path is taken.
	/// </summary>
	public static bool cameFromLevelCompeter;
	
	
	/// <summary>
	/// Assigned in Start. The static unlockShareBike dereferences it, so Start must have run before
	/// that call.
	/// </summary>
	public static selectedBikeData mee;
	
	/// <summary>
	/// The order matters here. GameObject.Find returns only active objects, so all fifteen flight
	/// objects are found before variants 2 and 3 are deactivated.
	/// </summary>
	void Start(){
		
		bg = GameObject.Find("BG").GetComponent<GUITexture>();
		// Stretches the background to the full screen in pixels, for example 1920×1080 on a
		// 1920×1080 display.
		bg.GetComponent<GUITexture>().pixelInset = new Rect(0, 0,Screen.width,Screen.height);
		
		
		
		store=	GameObject.Find("store").GetComponent<GUITexture>();
		// Integer division: at a width of 1920 the store button becomes 320×101 pixels.
		store.GetComponent<GUITexture>().pixelInset = new Rect(0,0,Screen.width/6,Screen.width/19);
		
		fb = GameObject.Find("fbshare").GetComponent<GUITexture>();
		lockTex3 = GameObject.Find("lock3").GetComponent<GUITexture>();
		lockTex4 = GameObject.Find("lock4").GetComponent<GUITexture>();
		lockTex5 = GameObject.Find("lock5").GetComponent<GUITexture>();
		
		complete3 = GameObject.Find("complete3").GetComponent<GUITexture>();
		complete6 = GameObject.Find("complete6").GetComponent<GUITexture>();
		complete9 = GameObject.Find("complete9").GetComponent<GUITexture>();
		
		flight11 = GameObject.Find("flight1.1");
		flight12 = GameObject.Find("flight1.2");
		flight13 =	GameObject.Find("flight1.3");
		
		flight21 = GameObject.Find("flight2.1");
		flight22 = GameObject.Find("flight2.2");
		flight23 =	GameObject.Find("flight2.3");
		
		flight31 = GameObject.Find("flight3.1") ;
		flight32 = GameObject.Find("flight3.2") ;
		flight33 =	GameObject.Find("flight3.3");
		
		flight41 = GameObject.Find("flight4.1") ;
		flight42 = GameObject.Find("flight4.2");
		flight43 =	GameObject.Find("flight4.3");
		
		flight51 = GameObject.Find("flight5.1") ;
		flight52 = GameObject.Find("flight5.2");
		flight53 =	GameObject.Find("flight5.3");
		
		
		f11 = GameObject.Find("f11").GetComponent<GUITexture>();
		f12 = GameObject.Find("f12").GetComponent<GUITexture>();
		f13 = GameObject.Find("f13").GetComponent<GUITexture>();
		
		// Square swatches one sixteenth of the screen width, for example 80×80 at a width of 1280.
		f11.GetComponent<GUITexture>().pixelInset = new Rect(0, 0,Screen.width/16,Screen.width/16);
		f12.GetComponent<GUITexture>().pixelInset = new Rect(0, 0,Screen.width/16,Screen.width/16); 
		f13.GetComponent<GUITexture>().pixelInset = new Rect(0, 0,Screen.width/16,Screen.width/16);
		
		f11.GetComponent<GUITexture>().texture = Resources.Load("colors/f11") as Texture2D;
		f12.GetComponent<GUITexture>().texture = Resources.Load("colors/f12") as Texture2D;
		f13.GetComponent<GUITexture>().texture = Resources.Load("colors/f13") as Texture2D;
		
		// Only variant 1 of each row stays active, so variant 1 is shown by default until a swatch
		// is clicked.
		flight12.gameObject.SetActive(false);
		flight13.gameObject.SetActive(false);
		
		flight22.gameObject.SetActive(false);
		flight23.gameObject.SetActive(false);
		
		flight32.gameObject.SetActive(false);
		flight33.gameObject.SetActive(false);
		
		flight42.gameObject.SetActive(false);
		flight43.gameObject.SetActive(false);
		
		flight52.gameObject.SetActive(false);
		flight53.gameObject.SetActive(false);
		
		f1btns = GameObject.Find("flight1btns");
		f2btns = GameObject.Find("flight2btns");
		
		flightname = GameObject.Find("flightname").GetComponent<GUITexture>();
		// Float division: at 1920 wide the inset is about 349×80, and the detail panel is about
		// 349×295.
		flightname.pixelInset = new Rect(0, 0,Screen.width/5.5f,Screen.width/24);
		flightdetails = GameObject.Find("flightdetails").GetComponent<GUITexture>();
		flightdetails.pixelInset = new Rect(0, 0,Screen.width/5.5f,Screen.width/6.5f);
		
		// Row 1's textures are the starting state; Update rewrites them every frame while
		// clickCount is 0 and a row-1 object is active.
		flightname.GetComponent<GUITexture>().texture = Resources.Load("flightnames/f11name") as Texture2D;
		flightdetails.GetComponent<GUITexture>().texture = Resources.Load("flightnames/f11details") as Texture2D;
		
		// Resets the row index so that the first Update shows row 1's swatch textures.
		SelectCar.clickCount = 0;
		
		
		mee = this;
		
		
		// These finds use the same names as fb and lockTex3–5, so checkBikesLockStatus sizes
		// objects through one set of fields and hides them through the other.
		fbShareButton = GameObject.Find("fbshare").GetComponent<GUITexture>();
		unlockthree = GameObject.Find("lock3").GetComponent<GUITexture>();
		unlockfour = GameObject.Find("lock4").GetComponent<GUITexture>();
		unlockfive = GameObject.Find("lock5").GetComponent<GUITexture>();
		
		// The thresholds are cumulative: a LevelsUnlocked of 7 marks rows 3 and 4 as "true" and
		// leaves row 5 alone. GetInt returns 0 for a missing key, so nothing is marked, and these
		// lines never write "false".
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>3){
			PlayerPrefs.SetString(gameEnum.flight31unlocked,"true");
			PlayerPrefs.SetString(gameEnum.flight32unlocked,"true");
			PlayerPrefs.SetString(gameEnum.flight33unlocked,"true");
		}
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>6){
			PlayerPrefs.SetString(gameEnum.flight41unlocked,"true");
			PlayerPrefs.SetString(gameEnum.flight42unlocked,"true");
			PlayerPrefs.SetString(gameEnum.flight43unlocked,"true");
		}if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>9){
			PlayerPrefs.SetString(gameEnum.flight51unlocked,"true");
			PlayerPrefs.SetString(gameEnum.flight52unlocked,"true");
			PlayerPrefs.SetString(gameEnum.flight53unlocked,"true");
		}
		
		print("Unity**** G+ clicked" + PlayerPrefs.GetString(gameEnum.gplusclicked));
		// The share button stays visible until gplusclicked holds "true". While it is visible, row
		// 2 cannot be shown or selected.
		if(PlayerPrefs.GetString(gameEnum.gplusclicked) == "true"){
			fb.gameObject.SetActive(false);
		}else{
			fb.gameObject.SetActive(true);
		}
		// Runs last because it uses the lock and complete fields assigned above.
		checkBikesLockStatus();	
	}
	
	/// <summary>
	/// The position is in screen pixels, matching GetScreenRect. Choosing variant V activates V in
	/// row 1, in row 2 only once the share button is hidden, and in rows 3–5 only past their
	/// thresholds. Locked rows keep their Start state. The checks are separate ifs, so overlapping
	/// rects would all apply in order.
	/// </summary>
	private void clickButtons(Vector2 position){
		if(f11.GetScreenRect().Contains(position)){
			flight11.gameObject.SetActive(true);
			flight12.gameObject.SetActive(false);
			flight13.gameObject.SetActive(false);
			// activeInHierarchy is also false when a parent is inactive, which would likewise
			// count as unlocked here.
			if(!fb.gameObject.activeInHierarchy){
				flight21.gameObject.SetActive(true);
				flight22.gameObject.SetActive(false);
				flight23.gameObject.SetActive(false);
			}
			if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>3)
			{
				flight31.gameObject.SetActive(true);
				flight32.gameObject.SetActive(false);
				flight33.gameObject.SetActive(false);
			}
			
			if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>6)
			{
				flight41.gameObject.SetActive(true);
				flight42.gameObject.SetActive(false);
				flight43.gameObject.SetActive(false);
			}
			if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>9)
			{
				flight51.gameObject.SetActive(true);
				flight52.gameObject.SetActive(false);
				flight53.gameObject.SetActive(false);
			}
		}
		
		if(f12.GetScreenRect().Contains(position)){
			flight11.gameObject.SetActive(false);
			flight12.gameObject.SetActive(true);
			flight13.gameObject.SetActive(false);
			if(!fb.gameObject.activeInHierarchy){
				flight21.gameObject.SetActive(false);
				flight22.gameObject.SetActive(true);
				flight23.gameObject.SetActive(false);
			}
			
			if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>3)
			{
				flight31.gameObject.SetActive(false);
				flight32.gameObject.SetActive(true);
				flight33.gameObject.SetActive(false);
			}
			
			if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>6)
			{
				flight41.gameObject.SetActive(false);
				flight42.gameObject.SetActive(true);
				flight43.gameObject.SetActive(false);
			}
			if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>9)
			{
				flight51.gameObject.SetActive(false);
				flight52.gameObject.SetActive(true);
				flight53.gameObject.SetActive(false);
			}
		}
		
		if(f13.GetScreenRect().Contains(position)){
			flight11.gameObject.SetActive(false);
			flight12.gameObject.SetActive(false);
			flight13.gameObject.SetActive(true);
			if(!fb.gameObject.activeInHierarchy){
				flight21.gameObject.SetActive(false);
				flight22.gameObject.SetActive(false);
				flight23.gameObject.SetActive(true);
			}
			if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>3)
			{
				flight31.gameObject.SetActive(false);
				flight32.gameObject.SetActive(false);
				flight33.gameObject.SetActive(true);
			}
			
			if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>6)
			{
				flight41.gameObject.SetActive(false);
				flight42.gameObject.SetActive(false);
				flight43.gameObject.SetActive(true);
			}
			if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>9)
			{
				flight51.gameObject.SetActive(false);
				flight52.gameObject.SetActive(false);
				flight53.gameObject.SetActive(true);
			}
		}
		
		if(store.GetScreenRect().Contains(position)){
			Application.LoadLevel("Store");
		}
		// The stored-flag test stops a repeat unlock once gplusclicked has been saved as "true".
		if(fb.GetScreenRect().Contains(position) && PlayerPrefs.GetString(gameEnum.gplusclicked) != "true")
		{
			
			unlockShareBike();
		}
	}
	
	/// <summary>
	/// Saves the click immediately but hides fb only after sec seconds. Until then, row 2 stays
	/// blocked in clickButtons and in the raycast checks, because both test fb's active state.
	/// </summary>
	IEnumerator gpluswait(float sec)
	{
		if(!gplusClicked)
		{
			PlayerPrefs.SetString(gameEnum.gplusclicked,"true");
			gplusClicked = true;
		}
		yield return new WaitForSeconds(sec);
		fb.gameObject.SetActive(false);
	}
	
	
	
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetMouseButtonDown(0)){
			// Screen-space buttons are handled before the raycast, so a single click can change
			// the variant and also hit a 3D object.
			clickButtons(Input.mousePosition);
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			// Hits farther than 100 units from the main camera are ignored.
			if(Physics.Raycast (ray, out hit, 100.0f)){
				// Row 1 is always selectable. selectedbike is set before goToOtherLevel so that
				// the next scene can read it.
				if(hit.transform.name == "flight11"){
					selectedbike = "flight11";
					goToOtherLevel();
				}
				
				if(hit.transform.name == "flight12"){
					selectedbike = "flight12";
					goToOtherLevel();
				}
				if(hit.transform.name == "flight13"){
					selectedbike = "flight13";
					goToOtherLevel();
				}
				
				// Row 2 is selectable only after the share button has been hidden.
				if(hit.transform.name == "flight21" && !fb.gameObject.activeInHierarchy){
					selectedbike = "flight21";
					goToOtherLevel();
				}
				
				if(hit.transform.name == "flight22"&&!fb.gameObject.activeInHierarchy){
					selectedbike = "flight22";
					goToOtherLevel();
				}
				if(hit.transform.name == "flight23"&&!fb.gameObject.activeInHierarchy){
					selectedbike = "flight23";
					goToOtherLevel();
				}
				// Rows 3–5 re-read LevelsUnlocked rather than the flight*unlocked strings written
				// in Start. For example, a LevelsUnlocked of 4 allows row 3 but not row 4.
				if(hit.transform.name == "flight31" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>3){
					selectedbike = "flight31";
					goToOtherLevel();
				}
				
				if(hit.transform.name == "flight32" &&  PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>3){
					selectedbike = "flight32";
					goToOtherLevel();
				}
				if(hit.transform.name == "flight33" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>3 ){
					selectedbike = "flight33";
					goToOtherLevel();
				}
				if(hit.transform.name == "flight41" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>6){
					selectedbike = "flight41";
					goToOtherLevel();
				}
				
				if(hit.transform.name == "flight42" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>6 ){
					selectedbike = "flight42";
					goToOtherLevel();
				}
				
				if(hit.transform.name == "flight43"  && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>6 ){
					selectedbike = "flight43";
					goToOtherLevel();
				}
				if(hit.transform.name == "flight51" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>9 ){
					selectedbike = "flight51";
					goToOtherLevel();
				}
				
				if(hit.transform.name == "flight52" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>9 ){
					selectedbike = "flight52";
					goToOtherLevel();
				}
				if(hit.transform.name == "flight53" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>9 ){
					selectedbike = "flight53";
					goToOtherLevel();
				}
			}
		}
		
		
		
		// clickCount picks which row's colour textures the swatches show, so 0 loads
		// colors/f11–f13 and 4 loads colors/f51–f53. Any other value leaves the last textures in
		// place. Resources.Load runs on every frame.
		if(SelectCar.clickCount==0 ){
			f11.GetComponent<GUITexture>().texture = Resources.Load("colors/f11") as Texture2D;
			f12.GetComponent<GUITexture>().texture = Resources.Load("colors/f12") as Texture2D;
			f13.GetComponent<GUITexture>().texture = Resources.Load("colors/f13") as Texture2D;
			
		}
		
		if(SelectCar.clickCount==1 ){
			f11.GetComponent<GUITexture>().texture = Resources.Load("colors/f21") as Texture2D;
			f12.GetComponent<GUITexture>().texture = Resources.Load("colors/f22") as Texture2D;
			f13.GetComponent<GUITexture>().texture = Resources.Load("colors/f23") as Texture2D;
		}
		
		if(SelectCar.clickCount==2 ){
			f11.GetComponent<GUITexture>().texture = Resources.Load("colors/f31") as Texture2D;
			f12.GetComponent<GUITexture>().texture = Resources.Load("colors/f32") as Texture2D;
			f13.GetComponent<GUITexture>().texture = Resources.Load("colors/f33") as Texture2D;
		}
		
		if(SelectCar.clickCount ==3)
		{
			f11.GetComponent<GUITexture>().texture = Resources.Load("colors/f41") as Texture2D;
			f12.GetComponent<GUITexture>().texture = Resources.Load("colors/f42") as Texture2D;
			f13.GetComponent<GUITexture>().texture = Resources.Load("colors/f43") as Texture2D;
		}
		
		if(SelectCar.clickCount ==4)
		{
			f11.GetComponent<GUITexture>().texture = Resources.Load("colors/f51") as Texture2D;
			f12.GetComponent<GUITexture>().texture = Resources.Load("colors/f52") as Texture2D;
			f13.GetComponent<GUITexture>().texture = Resources.Load("colors/f53") as Texture2D;
		}
		
		// Each block shows the name and details only when clickCount matches the row and one of
		// that row's variants is active. All three variants of a row load the same textures, so
		// only the row changes the display.
		if(flight11.gameObject.activeInHierarchy && SelectCar.clickCount==0){
			flightname.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, Screen.width/5,Screen.width/25);
			flightname.GetComponent<GUITexture>().texture = Resources.Load("flightnames/f11name") as Texture2D;
			flightdetails.GetComponent<GUITexture>().texture = Resources.Load("flightnames/f11details") as Texture2D;
		}else if(flight12.gameObject.activeInHierarchy && SelectCar.clickCount==0){
			flightname.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, Screen.width/5,Screen.width/25);
			flightname.GetComponent<GUITexture>().texture = Resources.Load("flightnames/f11name") as Texture2D;
			flightdetails.GetComponent<GUITexture>().texture = Resources.Load("flightnames/f11details") as Texture2D;
		}else if(flight13.gameObject.activeInHierarchy && SelectCar.clickCount==0){
			flightname.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, Screen.width/5,Screen.width/25);
			flightname.GetComponent<GUITexture>().texture = Resources.Load("flightnames/f11name") as Texture2D;
			flightdetails.GetComponent<GUITexture>().texture = Resources.Load("flightnames/f11details") as Texture2D;
		}
		
		// Row-2 name inset at width 1920 is 384×68, since 1920/28 is truncated by integer
		// division. Rows 1 and 5 use /25, giving 384×76.
		if(flight21.gameObject.activeInHierarchy && SelectCar.clickCount==1){
			flightname.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, Screen.width/5,Screen.width/28);
			flightname.GetComponent<GUITexture>().texture = Resources.Load("flightnames/f21name") as Texture2D;
			flightdetails.GetComponent<GUITexture>().texture = Resources.Load("flightnames/f21details") as Texture2D;
		}else if(flight22.gameObject.activeInHierarchy && SelectCar.clickCount==1){
			flightname.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, Screen.width/5,Screen.width/28);
			flightname.GetComponent<GUITexture>().texture = Resources.Load("flightnames/f21name") as Texture2D;
			flightdetails.GetComponent<GUITexture>().texture = Resources.Load("flightnames/f21details") as Texture2D;
		}else if(flight23.gameObject.activeInHierarchy && SelectCar.clickCount==1){
			flightname.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, Screen.width/5,Screen.width/28);
			flightname.GetComponent<GUITexture>().texture = Resources.Load("flightnames/f21name") as Texture2D;
			flightdetails.GetComponent<GUITexture>().texture = Resources.Load("flightnames/f21details") as Texture2D;
		}
		
		
		if(flight31.gameObject.activeInHierarchy && SelectCar.clickCount==2){
			// 5f divides as a float, so at a width of 1366 the width is 273.2, against 273 for the
			// integer Screen.width/5 used in other rows.
			flightname.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, Screen.width/5f,Screen.width/40);
			flightname.GetComponent<GUITexture>().texture = Resources.Load("flightnames/f31name") as Texture2D;
			flightdetails.GetComponent<GUITexture>().texture = Resources.Load("flightnames/f31details") as Texture2D;
		}else if(flight32.gameObject.activeInHierarchy && SelectCar.clickCount==2){
			flightname.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, Screen.width/5f,Screen.width/40);
			flightname.GetComponent<GUITexture>().texture = Resources.Load("flightnames/f31name") as Texture2D;
			flightdetails.GetComponent<GUITexture>().texture = Resources.Load("flightnames/f31details") as Texture2D;
		}else if(flight33.gameObject.activeInHierarchy && SelectCar.clickCount==2){
			flightname.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, Screen.width/5f,Screen.width/40);
			flightname.GetComponent<GUITexture>().texture = Resources.Load("flightnames/f31name") as Texture2D;
			flightdetails.GetComponent<GUITexture>().texture = Resources.Load("flightnames/f31details") as Texture2D;
		}
		
		
		if(flight41.gameObject.activeInHierarchy && SelectCar.clickCount==3){
			flightname.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, Screen.width/5f,Screen.width/40);
			flightname.GetComponent<GUITexture>().texture = Resources.Load("flightnames/f41name") as Texture2D;
			flightdetails.GetComponent<GUITexture>().texture = Resources.Load("flightnames/f41details") as Texture2D;
		}else if(flight42.gameObject.activeInHierarchy && SelectCar.clickCount==3){
			flightname.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, Screen.width/5,Screen.width/40);
			flightname.GetComponent<GUITexture>().texture = Resources.Load("flightnames/f41name") as Texture2D;
			flightdetails.GetComponent<GUITexture>().texture = Resources.Load("flightnames/f41details") as Texture2D;
		}else if(flight43.gameObject.activeInHierarchy && SelectCar.clickCount==3){
			flightname.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, Screen.width/5,Screen.width/40);
			flightname.GetComponent<GUITexture>().texture = Resources.Load("flightnames/f41name") as Texture2D;
			flightdetails.GetComponent<GUITexture>().texture = Resources.Load("flightnames/f41details") as Texture2D;
		}
		
		if(flight51.gameObject.activeInHierarchy && SelectCar.clickCount==4){
			flightname.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, Screen.width/5,Screen.width/25);
			flightname.GetComponent<GUITexture>().texture = Resources.Load("flightnames/f51name") as Texture2D;
			flightdetails.GetComponent<GUITexture>().texture = Resources.Load("flightnames/f51details") as Texture2D;
		}else if(flight52.gameObject.activeInHierarchy && SelectCar.clickCount==4){
			flightname.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, Screen.width/5,Screen.width/25);
			flightname.GetComponent<GUITexture>().texture = Resources.Load("flightnames/f51name") as Texture2D;
			flightdetails.GetComponent<GUITexture>().texture = Resources.Load("flightnames/f51details") as Texture2D;
		}else if(flight53.gameObject.activeInHierarchy && SelectCar.clickCount==4){
			flightname.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, Screen.width/5,Screen.width/25);
			flightname.GetComponent<GUITexture>().texture = Resources.Load("flightnames/f51name") as Texture2D;
			flightdetails.GetComponent<GUITexture>().texture = Resources.Load("flightnames/f51details") as Texture2D;
		}
		
	}
	/// <summary>
	/// From the level-complete path it loads "LEVEL" plus Levelcomplete.nextlevel, so 4 loads
	/// "LEVEL4". Otherwise it sets Loading.levelName to "LEVELSELECTION" and loads the "Loading"
	/// scene.
	/// </summary>
	void goToOtherLevel(){
		if(cameFromLevelCompeter){
			Application.LoadLevel("LEVEL"+Levelcomplete.nextlevel);
			// Cleared so that the next visit to this screen takes the Loading path unless the flag
			// is set again.
			cameFromLevelCompeter = false;
		}else{
			Loading.levelName = "LEVELSELECTION";
			Application.LoadLevel("Loading");
		}
	}
	
	/// <summary>
	/// Sizes the lock icons as squares a fifteenth of the screen width and the complete banners as
	/// a third by a fifteenth. It then hides each lock and banner pair whose threshold is passed,
	/// for example both row-3 pieces once LevelsUnlocked exceeds 3. It only hides, and never
	/// reactivates them.
	/// </summary>
	public void checkBikesLockStatus(){
		
		lockTex3.GetComponent<GUITexture>().pixelInset = new Rect(0, 0,Screen.width/15,Screen.width/15);
		lockTex4.GetComponent<GUITexture>().pixelInset = new Rect(0, 0,Screen.width/15,Screen.width/15); 
		lockTex5.GetComponent<GUITexture>().pixelInset = new Rect(0, 0,Screen.width/15,Screen.width/15);
		
		complete3.GetComponent<GUITexture>().pixelInset = new Rect(0, 0,Screen.width/3,Screen.width/15);
		complete6.GetComponent<GUITexture>().pixelInset = new Rect(0, 0,Screen.width/3,Screen.width/15); 
		complete9.GetComponent<GUITexture>().pixelInset = new Rect(0, 0,Screen.width/3,Screen.width/15);
		
	 if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>3){
			unlockthree.gameObject.SetActive(false);
			complete3.gameObject.SetActive(false);
		}
	 if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>6){
			unlockfour.gameObject.SetActive(false);
			complete6.gameObject.SetActive(false);
		}
	 if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>9){	
			unlockfive.gameObject.SetActive(false);
			complete9.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Static so it can be called without an instance reference. The row-2 unlock strings are
	/// written at once, while the button disappears two seconds later through the coroutine started
	/// on mee.
	/// </summary>
	public static void unlockShareBike(){
		mee.StartCoroutine(mee.gpluswait(2.0f));
		PlayerPrefs.SetString(gameEnum.flight21unlocked,"true");
		PlayerPrefs.SetString(gameEnum.flight22unlocked,"true");
		PlayerPrefs.SetString(gameEnum.flight23unlocked,"true");
	}
	
	
	
}
