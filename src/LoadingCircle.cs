/*
 * Fills a radial UI image from empty as game time passes while the image stays enabled. The fill
 * is elapsed time divided by eight, so it reaches full after eight seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingCircle : MonoBehaviour {

    public Image circularSilder ;
      private float loadingTime,temploadingtime;
    // Use this for initialization
    void Start () {
	   circularSilder.fillAmount=0f;
       circularSilder.enabled=true;
        temploadingtime =0.2f;
    }
	
	// Update is called once per frame
	void Update () {

	    if(circularSilder.enabled ==true){
            loadingTime+=Time.deltaTime;
             // For example, after 4 seconds the fill is 4 / 8 = 0.5.
             temploadingtime =loadingTime/8f;
             circularSilder.fillAmount=temploadingtime;
         }
	}
}
