/*
 * Shows an ad object for two seconds when the scene starts, and on a trigger contact, while the
 * text's collider is active, retags the text object and pauses time.
 */
using UnityEngine;

public class End : MonoBehaviour
{
	//text 
	public GUIText GUItext;


    // Use this for initialization

    public bool showAd = true;

    // Add
    public GameObject AdmobInterst;

    void Start()
    {
        if (showAd == true)
        {
            showAd = false;

            Destroy(Instantiate(AdmobInterst), 2);
        }
    }

    void OnTriggerEnter(Collider col)
    {
		
		if (GUItext.collider.active == true)
		
        {
			
			//text hide
			
			GUItext.gameObject.tag = "Goat";
			
			//pause
			
			Time.timeScale = 0;
			
        }

    }
}
