using UnityEngine;
using System.Collections;

/// <summary>
/// Tap toggles the torch; the battery drains while it is on and recharges while it is off.
/// </summary>
[System.Serializable]
public class TorchControl : MonoBehaviour {

	public GameObject guiObject;
	public GameObject player;
	public Gui gui;
	public PlayerCollision playerCollision;
	public Cardboard cardboard;
	public Flicker flicker;
	public FlickeringLight flickeringLight;

	private Light torch;

	//Battery
	private float batteryLife = 100.0f;
	/// <summary>
	/// At 0.025 per second a full battery of 100 lasts about 4000 seconds.
	/// </summary>
	private float batteryDrain = 0.025f;
	/// <summary>
	/// At 0.15 per second, empty to full takes about 667 seconds.
	/// </summary>
	private float batteryCharge = 0.15f;
	public bool torchDead = false;
	public bool torchEnabled = false;
	public bool torchStrobe = false;
	public bool gameOver = false;
	private bool draining = false;
	private bool charging = false;

	// Use this for initialization
	public virtual void Start() {

		//Declare objects
		gui = (Gui)guiObject.GetComponent(typeof(Gui));
		playerCollision = (PlayerCollision)player.GetComponent(typeof(PlayerCollision));
		torch = (Light)GetComponent(typeof(Light));
		flicker = (Flicker)gameObject.GetComponent(typeof(Flicker));
		cardboard = (Cardboard)gameObject.GetComponent(typeof(Cardboard));
		flickeringLight = (FlickeringLight)gameObject.GetComponent(typeof(FlickeringLight));

		//Disable flicker and torch
		flickeringLight.enabled = false;
		flicker.enabled = false;
		torch.enabled = false;
	}
	
	// Update is called once per frame
	public virtual void Update () {

		//User has tapped, toggle torch if gameOver is false
		if(Cardboard.SDK.Triggered || Input.GetButtonDown("Fire2"))
		{
			//Check game state
			if(!gameOver)
			{
				// Logs each toggle.
				Debug.Log("Torch");
				//Check torch enabled
				if(torch.enabled == true) 
					torch.enabled = false; 
				else 
					torch.enabled = true;
			}
			//Check for game over to reload
			if(gameOver)
			{
				//Reload
				Application.LoadLevel(0);
				//Destroy this object
				Destroy(this);
				//Set state
				gameOver = false;
			}
		}

		//Drain battery
		if(torch.enabled && batteryLife > 0)
		{
			//Start drain
			if(!draining)
				StartCoroutine(DrainBattery());
			//Hi battery
			if(batteryLife >= 20)
			{
				//Set colour
				torch.color = new Color(1.0f, 0.91f, 1.0f, 1.0f);
				//Disable flicker
				flicker.enabled = false;
			}
			//Low battery
			else
			{
				//Enable flicker
				flicker.enabled = true;
			}
		}
		//Check recharge
		if(!torch.enabled && !charging)
			StartCoroutine(Recharge());

		//Dead? Call flicker behaviour
		if(torchDead)
			StartCoroutine(Malfunction());
		else
			torch.intensity = 0.9f;

		//Staggered behaviour
		if(torchStrobe)
		{
			//Strobe torch
			flickeringLight.enabled =  true;
			// Strobe wins over the low-battery flicker because it runs after the battery checks.
			flicker.enabled = false;
		}

		//Set vars for collision control
		playerCollision.torchEnabled = torch.enabled;
		// Static field, so every Gui instance reads the same value.
		Gui.batteryLife = batteryLife;
	}
	//Battery drain
	public virtual IEnumerator DrainBattery()
	{
			draining = true;
			//Main
			while(torch.enabled == true && batteryLife > 0.0f)
			{
				//Drain battery
				batteryLife -= batteryDrain * Time.deltaTime;
			yield return null;
			}
			draining = false;
			//Turn off
			torch.enabled = false; 
	}
	//Charge battery
	public virtual IEnumerator Recharge()
	{
			charging = true;
			//Main
			while(torch.enabled == false && batteryLife < 100.0f)
			{
				//Charge battery
				batteryLife += batteryCharge * Time.deltaTime;
			yield return null;
			}
			charging = false;
	}
	//Malfunction
	public virtual IEnumerator Malfunction()
	{
		//Locals
		float phi = Time.time/0.25f * 2 * Mathf.PI;
		//Get flicker from -1 to 1, lerped to 0 to 1
		float amplitude = Mathf.Cos(phi)*0.5f + 0.5f;
		//Set intensity from 0 to 1
		torch.intensity = amplitude;
		// Intensity is taken once from Time.time, a quarter-second cosine period, then held for
		// half a second before cut-off.
		yield return new WaitForSeconds(0.5f);
		//Cut torch off, once: a call started later does nothing once the state is cleared
		if(torchDead)
		{
			torch.enabled = false;
			//Set state
			torchDead = false;
		}
	}
	/// <summary>
	/// Empty placeholder.
	/// </summary>
	public virtual void Main()
	{
	}
}
