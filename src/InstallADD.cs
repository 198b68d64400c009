/*
 * Rewards the player once for opening a promoted store page. Start shows the button only while the
 * saved "instaled" value is 0, then starts a coroutine that requests a fixed web address to set
 * internetcon. installAPP adds 3000 money through vehicles, saves it, opens the page and stores
 * the flag that hides the button on later runs. Without a connection it only shows the empty
 * panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
public class InstallADD : MonoBehaviour
{
    public bool internetcon;
    public GameObject aeshown;
    public GameObject aenorm;

    public GameObject aempt;

    public GameObject button;

    public int instaled;

    IEnumerator checkInternetConnection(Action<bool> action){
        WWW www = new WWW("http://google.com");
        yield return www;
        // The result is recorded two seconds after the request ends, so internetcon stays false
        // for at least that long after Start.
        yield return new WaitForSeconds(2);
        if (www.error != null) {
        action (false);
        internetcon = false;
        Debug.Log("Error");
    } else {
        Debug.Log("Success");
        internetcon = true;
    }
        www.Dispose();
 }
    void Start()
    {
        // GetInt returns 0 for a missing key, so the button appears on first launch.
        instaled = PlayerPrefs.GetInt("instaled");
        if(instaled == 0){
            button.gameObject.SetActive(true);
        }else{
            button.gameObject.SetActive(false);
        }
        
        StartCoroutine(checkInternetConnection((isConnected)=>{
        }));

    }

    public void installAPP(){
        // This depends on the coroutine having already set internetcon to true.
        if(internetcon){
            aeshown.gameObject.SetActive(true);
            aenorm.gameObject.SetActive(false);
            aempt.gameObject.SetActive(false);
            GetComponent<vehicles>().playermoneycount = GetComponent<vehicles>().playermoneycount + 3000;
            PlayerPrefs.SetInt("plmoney", GetComponent<vehicles>().playermoneycount);
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.promoapp");
            instaled = 1;
            PlayerPrefs.SetInt("instaled" , 1);
            button.gameObject.SetActive(false);
        }else{
            aeshown.gameObject.SetActive(false);
            aenorm.gameObject.SetActive(false);
            aempt.gameObject.SetActive(true);
        }
    }
}
