using UnityEngine;
using System.Collections;

/// <summary>
/// Keeps one splash across scene loads; duplicates created by a reloaded scene only hide their
/// canvas if the kept instance already showed the splash.
/// </summary>
public class SplashManager : SingletonMonoBehaviour<SplashManager> {

	public GameObject canvasSplash;
	public GameObject panelSplash;
	public bool isShowedSplash = false;

	public void Awake () {
		
		if(panelSplash == null) {
			panelSplash = GameObject.Find("SplashPanel");
		}
		
		if(canvasSplash == null) {
			canvasSplash = GameObject.Find ("CanvasSplash");
		}
		
		if(Instance.isShowedSplash){
			canvasSplash.SetActive (false);
		}
		
		// Copies that are not the singleton instance stop here and are not kept alive.
		if (this != Instance) {
			return;
		}
		
		DontDestroyOnLoad (gameObject);
		
	}
	
	/// <summary>
	/// Looks the canvas up again when the held reference was destroyed by a scene change; does
	/// nothing if none exists.
	/// </summary>
	public void hide(){
		
		// aware of screen change (splash is destoryed)
		if(canvasSplash == null) {
			canvasSplash = GameObject.Find ("CanvasSplash");
		}
		
		if(canvasSplash != null){
			canvasSplash.SetActive (false);
		}
		
		return;
	}
	
	/// <summary>
	/// Fades alpha 0 to 1 over 1.5s, then 1 to 0.3 over 1.2s, then hides about 0.2s later, about
	/// 2.9s in total.
	/// </summary>
	public void FadeIn() { 
		//fade in image
		LeanTween.value(0.0f, 1f, 1.5f).setOnUpdate( (float val)=> {
			panelSplash.GetComponent<CanvasGroup>().alpha = val; 
		}).setOnComplete( ()=>{
			
			//fade out
			LeanTween.value(1f, 0.3f, 1.2f).setOnUpdate( (float val)=> {
				panelSplash.GetComponent<CanvasGroup>().alpha = val; 
			}).setOnComplete( ()=>{
				
				StartCoroutine (endFade() );
				
			});
			
			
			
		});
		
		
	}
	
	IEnumerator endFade(){
		
		isShowedSplash = true;
		
		yield return new WaitForSeconds(0.2f);	
		canvasSplash.SetActive (false);
		
	}
}
