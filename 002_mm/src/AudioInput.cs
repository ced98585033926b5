/*
 * Keeps one persistent AudioInput object and reports its currentVolume as a reading from 0 to 10
 * through the static Volume property. Volume makes an "AudioInput Manager" object when no instance
 * is registered. Awake registers the instance and resets the volume, and OnDestroy clears the
 * registration.
 */
using UnityEngine;

public class AudioInput : MonoBehaviour {
     public float currentVolume;
     private static AudioInput s_Instance = null;
     public static AudioInput instance
     {
           get
           {
                if(s_Instance == null)
                {
                     // This only searches the scene and never creates an object, so unlike Volume
                     // it can return null.
                     s_Instance = FindObjectOfType(typeof(AudioInput)) as AudioInput;
                }
 
                return s_Instance;
           }
     }

     void Awake(){
     	DontDestroyOnLoad(gameObject);
          // AddComponent in Volume runs Awake at once, so the new component registers itself here
          // too.
          s_Instance = this;
          currentVolume = 0;
     } 
     void OnDestroy(){
          s_Instance = null;
          DisableMicDevice();
     }
     public const float cScale = 10.0f;
     public static float Volume {
          get {
               if (s_Instance == null) {
                    // Create object .
                    GameObject AudioInputManagerObj = new GameObject("AudioInput Manager");
                    // Add component .
                    AudioInput lVolume = AudioInputManagerObj.AddComponent(typeof(AudioInput)) as AudioInput;
                    s_Instance = lVolume;
               }
               // A currentVolume of 0.35 gives 3.5, 1.2 is clamped to 10 and a negative value
               // gives 0.
               return Mathf.Clamp((s_Instance.currentVolume) * cScale, 0, cScale); // (0=-> no sound, 10-> loud sound)
          }
     }

     void FixedUpdate () {
     }
     public void EnableMicDevice(){
     }
     public void DisableMicDevice(){
          currentVolume = 0;
     }
}
