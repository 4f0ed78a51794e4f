using UnityEngine;

public class Utils {

	/// <summary>
	/// Gets the X value according to multiscreen factor (640*960)
	/// </summary>
	/// <returns>The x.</returns>
	/// <param name="valX">Value x.</param>
	public static float getX(float valX)
	{
		// Maps x from a 960-wide reference to the screen. For example, 480 on a 1920-wide screen
		// is 50%, giving 960.
		float mar = valX/960*100;
		return (mar/100*Screen.width);
	}

	/// <summary>
	/// Gets the Y value according to multiscreen factor (640*960)
	/// </summary>
	/// <returns>The y.</returns>
	/// <param name="valY">Value y.</param>
	public static float getY(float valY)
	{
		// Same mapping with a 640-high reference: 320 on a 1080-high screen gives 540.
		float mar = valY/640*100;
		return (mar/100*Screen.height);
	}
	/// <summary>
	/// Is the back key pressed.
	/// </summary>
	/// <returns><c>true</c>, if back key pressed was ised, <c>false</c> otherwise.</returns>
	public bool isBackKeyPressed()
	{
		return(Input.GetKeyDown(KeyCode.Escape));
	}
	/// <summary>
	/// Gets the X value of the perecntage without multiscreen factor
	/// </summary>
	/// <returns>The x.</returns>
	/// <param name="valX">Value x.</param>
	public static float percX(float valX)
	{
		// Identical to getX. percY likewise matches getY.
		float mar = valX/960*100;
		return (mar/100*Screen.width);
	}
	/// <summary>
	/// Gets the value of the Y percentage without multiscreen factor
	/// </summary>
	/// <returns>The y.</returns>
	/// <param name="valY">Value y.</param>
	public static float percY(float valY)
	{
		float mar = valY/640*100;
		return (mar/100*Screen.height);
	}

	//Multiscreen factor
	/// <summary>
	/// Gets the vector3 according to multiscreen factor
	/// </summary>
	/// <returns>The vector3.</returns>
	/// <param name="vect">Vect.</param>
	public static Vector3 getVector3(Vector3 vect)
	{
		// Scales x by the screen aspect over the 3:2 reference, so x 3 on 1920×1080 becomes 3 ×
		// 1.778 / 1.5 ≈ 3.56. Evaluation runs left to right in float; dividing Screen.width by
		// Screen.height first would be integer division.
		vect.x = (vect.x*640)/960*Screen.width/Screen.height;
		return vect;
	}
	//Multiscreen factor
	/// <summary>
	/// Makes the object according to mutli screen factor
	/// </summary>
	/// <param name="obj">Object.</param>
	public static void makeMultiresObject(Transform obj)
	{
		float scaleX = obj.localScale.x;
		float scaleY = obj.localScale.y;
		
		float newScaleX = (scaleX*640/960)*Screen.width/Screen.height;
		float newScaleY = (scaleY*960/640)*Screen.width/Screen.height;
		
		// Only x scale and x position are adjusted. Y and z keep their values.
		obj.localScale = new Vector3(newScaleX,obj.localScale.y,obj.localScale.z);
		float posX = (obj.localPosition.x*640/960)*Screen.width/Screen.height;

		obj.localPosition = new Vector3(posX,obj.localPosition.y , obj.localPosition.z );
	}
	/// <summary>
	/// Gets the to be used X object position  after multiplying the multiscreen factor
	/// </summary>
	/// <returns>The multi object X.</returns>
	/// <param name="obj">Object.</param>
	public static float getMultiObjectX(Transform obj)
	{
		float scaleX = obj.localScale.x;
		return (scaleX*640/960)*Screen.width/Screen.height;
	}
	/// <summary>
	/// Gets the to be used Y object position after multiplying the multiscreen factor
	/// </summary>
	/// <returns>The multi object Y.</returns>
	/// <param name="obj">Object.</param>
	public static float getMultiObjectY(Transform obj)
	{
		float scaleY = obj.localScale.y;
		// Uses the inverse reference ratio. On 1920×1080 this gives 1.5 × 1.778 ≈ 2.67 times the y
		// scale.
		return (scaleY*960/640)*Screen.width/Screen.height;
	}
	/// <summary>
	/// Gets the multi object position X.
	/// </summary>
	/// <returns>The multi object position X.</returns>
	/// <param name="x">The x coordinate.</param>
	public static float getMultiObjPosX(float x)
	{
		return (x*640/960)*Screen.width/Screen.height;
	}
	/// <summary>
	/// Check If the device connected to internet
	/// </summary>
	/// <returns>Boolean value indicating whether it is connected to internet or not</returns>
	public static bool isInternetConnected(){
		// Reports only that a network route exists, not that any host answers.
		return Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork
			|| Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork;
	}
}
