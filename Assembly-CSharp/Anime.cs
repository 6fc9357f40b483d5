using UnityEngine;
using System;

[Serializable]
public class Anime : MonoBehaviour {
    public Animation anim;
    public bool v1;
    public bool v2;

    public virtual void Start() {}

    public virtual void Update() {
        if(v1){
            animation.CrossFade("dvm1");
            // Clearing the flag makes the crossfade start once per setting rather than restarting
            // every frame.
            v1=false;
        }
        if(v2){
            // A speed of -1 plays the clip backwards; this is reapplied every frame while v2 stays
            // set. A clip that starts playing at its start is moved to its end, so it has a way to
            // run back.
            animation["dvm1"].speed=-1;
            if(animation["dvm1"].enabled && animation["dvm1"].time==0) animation["dvm1"].time=animation["dvm1"].length;
        }else{
            animation["dvm1"].speed=1;
        }
    }

    public virtual void Main() {}
}
