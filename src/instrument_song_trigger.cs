/*
 * Plays instrument sounds while the Player is inside this trigger. Each bool chooses whether its
 * sound starts on entry, so several can play together. The saxophone also needs switch 3 pressed
 * and the flute needs switch 4 pressed. Leaving the trigger stops all five.
 */
using UnityEngine;

public class instrument_song_trigger : MonoBehaviour
{
    // Start is called before the first frame update

     public bool harp;

     public bool saxophone;

     public bool flute;

     public bool female_guitar;

     public bool drum;

     private AudioSource harp_sound;

     private AudioSource saxophone_sound;

     private AudioSource flute_sound;

    private AudioSource female_guitar_sound;

    private AudioSource drum_sound;

     public level_layout_switch_3 access_level_layout_switch_3;
     
     public level_layout_switch_4 access_level_layout_switch_4;
    void Start()
    {
         // Needs five AudioSources in the order harp, saxophone, flute, female guitar, drum.
         AudioSource[] audioSources = GetComponents<AudioSource>();
        
        harp_sound = audioSources[0];
        saxophone_sound = audioSources[1];
        flute_sound = audioSources[2];
        female_guitar_sound = audioSources[3];
        drum_sound = audioSources[4];
    }

    // Update is called once per frame
    void Update()
    {
        
    }

     void OnTriggerEnter(Collider other)
    {
       
            if(other.gameObject.tag == "Player" && harp == true) {
                harp_sound.Play();
            }
            // The && chain is evaluated left to right, so the switch reference is read only when
            // the Player enters and saxophone is true.
            if(other.gameObject.tag == "Player" && saxophone == true && access_level_layout_switch_3.switch_3_pressed == true) {
                saxophone_sound.Play();
            }
            if(other.gameObject.tag == "Player" && flute == true && access_level_layout_switch_4.switch_4_pressed == true) {
                flute_sound.Play();
            }
            if(other.gameObject.tag == "Player" && female_guitar == true) {
                female_guitar_sound.Play();
            }
             if(other.gameObject.tag == "Player" && drum == true) {
                drum_sound.Play();
            }
        
    }

    void OnTriggerExit(Collider other)
    {
       
            // All five are stopped no matter which bools are set; Stop on a sound that never
            // started does nothing.
            if(other.gameObject.tag == "Player") {
               harp_sound.Stop();
               saxophone_sound.Stop();
               flute_sound.Stop();
               female_guitar_sound.Stop();
               drum_sound.Stop();
            }
     }
}
