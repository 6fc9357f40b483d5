/*
 * A Unity MonoBehaviour that runs a clickable panel of scene objects. Each LateUpdate first
 * repaints materials and switches Light components from the bool flags and numeric inputs carried
 * over from earlier frames. It then casts a ray from camera k1 through the mouse, keeping the hit
 * object in o1 and the last accepted target in o2. Last, it applies left-button presses, drags and
 * the Q, E and F keys to those flags. Because repainting comes before input handling, a click
 * changes the materials one frame later. The selector pieces p1 to pr are moved between two stored
 * local positions each.
 */
using UnityEngine;

/// <summary>
/// Every field is public, so Unity serializes it and Inspector values take effect. Start assigns
/// only the twelve Pv vectors, ga and pn's position. All other state begins at its serialized or
/// default value.
/// </summary>
public class knop2 : MonoBehaviour 
  {

   /// <summary>
   /// vkl1 marks an element as active and vikl marks it as dark. vkl2 is the background for panel
   /// parts while sf is above 1, and it also paints avar in the dark blink phase. vkl3 is used only
   /// on prib.
   /// </summary>
   public Material vkl1;
   public Material vkl2;
   public Material vkl3;
   public Material vikl;

   /// <summary>
   /// Used only on lampkabin and lampsalon1 to lampsalon3, lit when the matching switch flag is on.
   /// </summary>
   public Material lampvkl;
   public Material lampvikl;
   
   /// <summary>
   /// The gab pair paints gabar, blig, dalnii, povl and povp, in place of vkl1 and vikl.
   /// </summary>
   public Material gabvkl;
   public Material gabvikl;
   
   /// <summary>
   /// When knp is true, gar picks a selector position from 1 to 6. The request is served only on a
   /// frame with the left button down, and serving it clears knp.
   /// </summary>
   public bool knp;
   /// <summary>
   /// Reset to 0 after the raycast every frame, then set to a code from 11 to 21 by whichever
   /// control is pressed that frame.
   /// </summary>
   public int knp1;
   /// <summary>
   /// True only when the latest raycast hit something other than c1 to c5, and only then is o2
   /// replaced.
   /// </summary>
   public bool knp2;
   public bool knp3;
   public bool knp4;
   public bool knp5;
   public bool knp6;
   public bool knp7;
   public bool knp8;
   public bool knp9;
   public bool knp10;
   public bool knp11;
   public bool knp12;
   public bool knp13;
   public bool knp14;
   public bool knp15;
   public bool knp16;   
   public bool knp17;
   public bool knp18;
   public bool knp19;
   public bool knp20;
   public bool knp21;
   public bool knp22;
   public bool knp23;
   public bool knp24;
   public bool knp25;
   public bool knp26;
   
   /// <summary>
   /// While one of knp27 to knp36 is false, the next LateUpdate re-arms its deadline (t7 to t16)
   /// and sets it back to true. The dvr clicks clear them.
   /// </summary>
   public bool knp27;
   public bool knp28;
   public bool knp29;
   public bool knp30;
   public bool knp31;
   public bool knp32;
   public bool knp33;
   public bool knp34;
   public bool knp35;
   public bool knp36;
   
   /// <summary>
   /// Toggled by clicks on poze, knop, knop1, venk, vens and vbus, and shown as vkl1 on the same
   /// objects.
   /// </summary>
   public bool knp37;
   public bool knp38;
   public bool knp39;
   public bool knp40;
   public bool knp41;
   public bool knp42;
   public bool knp43;
   public bool knp44;
   public bool knp45;
   public bool knp46;
   public bool knp47;
   /// <summary>
   /// knp49 gates almost every lit material. When it is false, sf is forced to 1 and knp22 to
   /// false.
   /// </summary>
   public bool knp48;
   public bool knp49;
   public bool knp50;
   
   public Camera k1;
   /// <summary>
   /// o1 is whatever the ray hit last, including c1 to c5. o2 is the last hit that was accepted,
   /// and every click test compares against it.
   /// </summary>
   public GameObject o1;
   public GameObject o2;  
   public GameObject ub;
   public GameObject ru;
   public GameObject si;
   
   /// <summary>
   /// Six selector pieces. The selected one sits at its Pv?0 position and the others at Pv?1.
   /// </summary>
   public GameObject p1;
   public GameObject p2;
   public GameObject p3;
   public GameObject pd;
   public GameObject pn;
   public GameObject pr;
   
   public GameObject poze;
   public GameObject knop;
   public GameObject knop1;
   public GameObject venk;
   public GameObject vens;
   public GameObject vbus;
   
   public GameObject svkb;
   public Material stekl1;
   public Material stekl2;
   public GameObject lampkabin;
   
   public GameObject svsl3;
   public GameObject lampsalon3;
   public GameObject sal3;
   
   public GameObject svsl2;
   public GameObject lampsalon2;
   public GameObject sal2;
   
   public GameObject svsl1;
   public GameObject lampsalon1;
   public GameObject sal1;
   
   public GameObject kab1;
   
   public GameObject dvr1;
   public GameObject dvr2;
   public GameObject dvr3;
   public GameObject dvr4;
   public GameObject dvr5;
   public GameObject dvr6;
   public GameObject dvr7;
   public GameObject dvr8;
   public GameObject dvr9;
   public GameObject dvr10;
   
   /// <summary>
   /// A ray hit on c1 to c5 still updates o1 but leaves o2 unchanged.
   /// </summary>
   public GameObject c0;
   public GameObject c1;
   public GameObject c2;
   public GameObject c3;
   public GameObject c4;
   public GameObject c5;
   
   public GameObject drt;
   public GameObject kluch;
   
   public GameObject gabar;
   public GameObject prib;
   public GameObject str1;
   public GameObject str2;
   public GameObject str3;
   
   public GameObject ret;
   public GameObject vbust;
   public GameObject vents;
   public GameObject ventk;
   public GameObject ventr;
   public GameObject vkld;
   public GameObject vikld;
   public GameObject knop3;
   public GameObject knop4;
   
   public GameObject podzer;
   public GameObject sign;
   public GameObject avar;
   public GameObject blig;
   public GameObject b1;
   public GameObject b2;
      
   public GameObject klamppov;
   public GameObject klamdaln;
   public GameObject klamABS;
   public GameObject klamASR;
   public GameObject klamruch;
   public GameObject klamakom;
   public GameObject klamnge;
   public GameObject klamdvr;
   
   public GameObject povl;
   public GameObject povp;
   public GameObject ruch;
   public GameObject dalnii;
   public GameObject d1;
   public GameObject d2;
   
   public GameObject ruchnik;
   public GameObject fortoch;
   public GameObject shtorka;
   public GameObject ruchshtor;
   public GameObject retarder;
   
   /// <summary>
   /// These seven objects are only ever set all together: to vikl in the sf == 1 block and to vkl2
   /// in the sf &gt; 1 block.
   /// </summary>
   public GameObject adom01;
   public GameObject adom1;
   public GameObject adom10;
   public GameObject adom100;
   public GameObject adom1000;
   public GameObject adom10000;
   public GameObject adom100000;
   
   /// <summary>
   /// Added to the mouse y coordinate before the ray is cast, which shifts the picking point
   /// vertically.
   /// </summary>
   public float vo;
   public float rpm;
   public bool zo;
   public float ug;
   public float sd;
   public float sa;
   public float sf;
   public float sg;
   public float sh;
   public float sj;
   public float sk;
   public float sl;
   public float sq;
   public float sw;
   
   public float sr;
   public float st;
   public float sy;
   public float so;
   public float su;
   /// <summary>
   /// ga holds the selected position from 1 to 6 and decides which selector piece is painted vkl1.
   /// gar is the requested position served when knp is true.
   /// </summary>
   public int ga;
   public int gar;
   
   /// <summary>
   /// MO is the shifted mouse position of the current frame. NO is a single drag anchor that all
   /// six drag controls share.
   /// </summary>
   public Vector3 MO;
   public Vector3 NO;
   
   /// <summary>
   /// Local positions for the selector pieces, as pairs: suffix 0 is used when that piece is
   /// selected and suffix 1 when it is not.
   /// </summary>
   public Vector3 Pv10;
   public Vector3 Pv11;
   public Vector3 Pv20;
   public Vector3 Pv21;
   public Vector3 Pv30;
   public Vector3 Pv31;
   public Vector3 PvD0;
   public Vector3 PvD1;
   public Vector3 PvN0;
   public Vector3 PvN1;   
   public Vector3 PvR0;
   public Vector3 PvR1;
   
      
   public float t1;
   public float t2;
   public float t3;
   public float t4;
   public float t5;
   public float t6;
   public float t7;
   public float t8;
   public float t9;
   public float t10;
   
   public float t11;
   public float t12;
   public float t13;
   public float t14;
   public float t15;
   public float t16;
   
   /// <summary>
   /// i1 is the length of the knp9 pulse after an avar click, and i2 is the length of each blink
   /// phase.
   /// </summary>
   public float i1;   
   public float i2;

   /// <summary>
   /// Fills the Pv vectors with fixed coordinates and puts the selector into position 5.
   /// </summary>
   void Start () 
     {
      Pv10.x = -0.3301415f;
      Pv10.y = 3.609116f;
      Pv10.z = 1.977481f;
      
      Pv11.x = -0.331467f;
      Pv11.y = 3.616239f;
      Pv11.z = 1.974699f;
      
      Pv20.x = -0.3384236f;
      Pv20.y = 3.598097f;
      Pv20.z = 1.962534f;
      
      Pv21.x = -0.3397501f;
      Pv21.y = 3.606436f;
      Pv21.z = 1.959503f;
      
      Pv30.x = -0.3462367f;
      Pv30.y = 3.587895f;
      Pv30.z = 1.94843f;
      
      Pv31.x = -0.3480487f;
      Pv31.y = 3.596799f;
      Pv31.z = 1.944854f;
      
      PvD0.x = -0.3546593f;
      PvD0.y = 3.579523f;
      PvD0.z = 1.933732f;
      
      PvD1.x = -0.3562182f;
      PvD1.y = 3.586647f;
      PvD1.z = 1.930055f;
      
      PvN0.x = -0.3636071f;
      PvN0.y = 3.568305f;
      PvN0.z = 1.917394f;
      
      PvN1.x = -0.3650807f;
      PvN1.y = 3.576128f;
      PvN1.z = 1.914413f;
      
      PvR0.x = -0.3704961f;
      PvR0.y = 3.557453f;
      PvR0.z = 1.904431f;
      
      PvR1.x = -0.3737362f;
      PvR1.y = 3.566224f;
      PvR1.z = 1.89897f;
      
      // pn at PvN0 matches ga = 5, so the lit piece and the moved piece agree from the first
      // frame. The other pieces keep their scene positions until the first selection.
      ga = 5;     
      pn.transform.localPosition = PvN0;
     }
    
   /// <summary>
   /// The order of sections matters. Indicators are painted first, the deadlines are re-armed using
   /// the previous frame's t1, then t1 is refreshed and the blink and sf-dependent blocks repaint,
   /// and only then come the raycast and input.
   /// </summary>
   void LateUpdate () 
     {
      // Keeps the knp22 flag off whenever knp49 is off, so the retarder cannot stay lit in that
      // state.
      if (knp49 == false)
        {
         knp22 = false;
        }
      
      // The cabin light and its lamp need both knp3 and knp49. In every other case both are
      // switched off.
      if (knp3 == true)
        {
         if (knp49 == true)
           {
            svkb.renderer.material = vkl1;
            lampkabin.renderer.material = lampvkl;
            kab1.light.enabled = true;
           }
          else
            {
             svkb.renderer.material = vikl;
             lampkabin.renderer.material = lampvikl;
             kab1.light.enabled = false;
            }
        }
       else
          {
           svkb.renderer.material = vikl;
           lampkabin.renderer.material = lampvikl;
           kab1.light.enabled = false;
          }
      
      // Unlike the cabin, sal3's light and lamp follow knp4 alone. Only the svsl3 material also
      // needs knp49. knp5 and knp6 below follow the same rule.
      if (knp4 == true)
        {
         sal3.light.enabled = true;
         lampsalon3.renderer.material = lampvkl;
        if (knp49 == true)
           {
            svsl3.renderer.material = vkl1;
           }
          else
            {
             svsl3.renderer.material = vikl;
            }
        }
       else
          {
           svsl3.renderer.material = vikl;
           lampsalon3.renderer.material = lampvikl;
           sal3.light.enabled = false;
          }
      
      if (knp5 == true)
        {
         sal2.light.enabled = true;
         lampsalon2.renderer.material = lampvkl;
         if (knp49 == true)
           {
            svsl2.renderer.material = vkl1;
           }
          else
            {
             svsl2.renderer.material = vikl;
            }
        }
       else
          {
           sal2.light.enabled = false;
           lampsalon2.renderer.material = lampvikl;
           svsl2.renderer.material = vikl;
          }
          
       if (knp6 == true)
        {
         sal1.light.enabled = true;
         lampsalon1.renderer.material = lampvkl;
         if (knp49 == true)
           {
            svsl1.renderer.material = vkl1;
           }
          else
            {
             svsl1.renderer.material = vikl;
            }
        }
       else
          {
           sal1.light.enabled = false;
           lampsalon1.renderer.material = lampvikl;
           svsl1.renderer.material = vikl;
          }         
      
      // With knp49 true and ga in 1..6, exactly one of the six pieces gets vkl1. With knp49 false
      // all six are dark.
      if (knp49 == true)
        {
         if (ga == 1)
           {   
            p1.renderer.material = vkl1;
           }
          else
            {
             p1.renderer.material = vikl;
            }
        }
       else  
          {
           p1.renderer.material = vikl;
          }
      
      if (knp49 == true)
        {
         if (ga == 2)
           {   
            p2.renderer.material = vkl1;
           }
          else
            {
             p2.renderer.material = vikl;
            }
        }
       else  
          {
           p2.renderer.material = vikl;
          }
      if (knp49 == true)
        {
         if (ga == 3)
           {   
            p3.renderer.material = vkl1;
           }
          else
            {
             p3.renderer.material = vikl;
            }
        }
       else  
          {
           p3.renderer.material = vikl;
          }
      
      if (knp49 == true)
        {
         if (ga == 4)
           {   
            pd.renderer.material = vkl1;
           }
          else
            {
             pd.renderer.material = vikl;
            }
        }
       else  
          {
           pd.renderer.material = vikl;
          }
      
      if (knp49 == true)
        {
         if (ga == 5)
           {   
            pn.renderer.material = vkl1;
           }
          else
            {
             pn.renderer.material = vikl;
            }
        }
       else  
          {
           pn.renderer.material = vikl;
          }
      
      if (knp49 == true)
        {
         if (ga == 6)
           {   
            pr.renderer.material = vkl1;
           }
          else
            {
             pr.renderer.material = vikl;
            }
        }
       else  
          {
           pr.renderer.material = vikl;
          }
          
          // klamakom and klamnge light while rpm is under 10. For example, rpm 0 lights them and
          // rpm 800 darkens them.
          if (knp49 == true)
        {          
           if (rpm < 10)
             {
              klamakom.renderer.material = vkl1;
             }
            else
              {
               klamakom.renderer.material = vikl;
              }
        }
       else
          {
           klamakom.renderer.material = vikl;
          }   
          
          if (knp49 == true)
        {          
           if (rpm < 10)
             {
              klamnge.renderer.material = vkl1;
             }
            else
             {
              klamnge.renderer.material = vikl;
             }
        }
       else
          {
           klamnge.renderer.material = vikl;
          }
          
          // Placed after the rpm test, so knp50 lights klamnge even when rpm is 10 or more.
          if (knp49 == true && knp50 == true)
        {
         klamnge.renderer.material = vkl1;
        }
                    
                       
         // knp47 becomes true when any of knp19, knp20 or knp21 is set. While knp49 is false it
         // keeps its last value.
         if (knp49 == true)
           {          
            if (knp19 == true || knp20 == true || knp21 == true)
             {knp47 = true;
              klamdvr.renderer.material = vkl1;
             }
            else
              {
               knp47 = false;
               klamdvr.renderer.material = vikl;
              }
           }
         else
            {
             klamdvr.renderer.material = vikl;
            }
          
         if (knp49 == true)
           {         
            if (knp48 == true)
              {
               klamASR.renderer.material = vkl1;
              }
             else
               {
                klamASR.renderer.material = vikl;
               }
           }
          else
            {
             klamASR.renderer.material = vikl;
            }
                      

      // knp43 to knp46 are one-frame flags. They are cleared here and set again only on a frame
      // where the matching condition holds.
      knp43 = false;
      knp44 = false;
      knp45 = false;
      knp46 = false;
      
      // knp46 follows the hover target o2, so no click is needed.
      if (o2 == ventr)
         {
          knp46 = true;
         }
      
      // t1 here is still the previous frame's Time.time. For example, if dvr9 is clicked at time
      // 10.0 and t6 is 2, the next frame sets t7 = 12.0, and dvr9 stays vkl1 until Time.time
      // passes 12.0.
      if (knp27 == false)
         {
          t7 = t1 + t6;
          knp27 = true;
         }
          
      if (knp28 == false)
         {
          t8 = t1 + t6;
          knp28 = true;
         }
      
      if (knp29 == false)
         {
          t9 = t1 + t6;
          knp29 = true;
         }
      
      if (knp30 == false)
         {
          t10 = t1 + t6;
          knp30 = true;
         }
      
      if (knp31 == false)
         {
          t11 = t1 + t6;
          knp31 = true;
         }
      
      if (knp32 == false)
         {
          t12 = t1 + t6;
          knp32 = true;
         }
          
      if (knp33 == false)
         {
          t13 = t1 + t6;
          knp33 = true;
         }
      
      if (knp34 == false)
         {
          t14 = t1 + t6;
          knp34 = true;
         }
      
      if (knp35 == false)
         {
          t15 = t1 + t6;
          knp35 = true;
         }
      
      if (knp36 == false)
         {
          t16 = t1 + t6;
          knp36 = true;
         }
            
    // klamruch lights for any positive su, together with knp49.
    if (knp49 == true)
         {
          if (su > 0)
            {
             klamruch.renderer.material = vkl1;
            }
          else
            {
             klamruch.renderer.material = vikl;
            }
         }
       else
          {
           klamruch.renderer.material = vikl;
          }
    
    // so is rebuilt every frame. It collects the scroll delta only while the target is ruch and
    // the right button is up.
    so = 0f;
    
    if (o2 == ruch && Input.GetAxis("Mouse ScrollWheel") != 0f)
      {
       if (Input.GetKey(KeyCode.Mouse1) == false)
         {
          knp1 = 22;        
          so += Input.GetAxis("Mouse ScrollWheel");
         }
      }
          
          // From here on, every deadline comparison in this frame uses the current time.
          t1 = Time.time;
      
      if (knp49 == true)
        {
         if (zo == true)
           {
            klamABS.renderer.material = vkl1;
           }
          else
            {
             klamABS.renderer.material = vikl;
            }
        }
       else
          {
           klamABS.renderer.material = vikl;
          }          
      
      // dalnii, the two lights d1 and d2, and klamdaln switch together, and only when sk is
      // exactly 2.
      if (knp49 == true)
        {         
           if (sk == 2f)
              {
               dalnii.renderer.material = gabvkl;
               d1.light.enabled = true;
               d2.light.enabled = true;
               klamdaln.renderer.material = vkl1;
              }
            else
              {
               dalnii.renderer.material = gabvikl;
               d1.light.enabled = false;
               d2.light.enabled = false;
               klamdaln.renderer.material = vikl;
              }
        }
      else
        {
         dalnii.renderer.material = gabvikl;
         d1.light.enabled = false;
         d2.light.enabled = false;
         klamdaln.renderer.material = vikl;
        }
      
      // The blink cycle runs while knp8 is set or sh is above 1. Since an avar click sets sh to 4
      // or 1, sh alone can keep the cycle going after knp8 is cleared.
      if (knp8 == true || sh > 1f)
        {
         knp12 = true;
        }
       else
          {
           knp12 = false;
          }
      
      // A two-phase timer. With i2 = 0.5 and t1 = 10, the test fires: t4 = 10.5 and knp11 = true.
      // While t1 < 10.5, t5 keeps being pushed to t1 + 0.5. After 10.5, knp11 is false until t1
      // passes t5, near 11.0, and then it re-arms.
      if (knp12 == true)
         {    
          if (t5 < t1 && knp11 == false)
              {
               t4 = t1 + i2;
               knp11 = true;  
              }
          if (t4 > t1)
              {
               t5 = t1 + i2; 
              }      
          if (t4 < t1)
              {
               knp11 = false;   
              }    
          
          // The lit phase. knp8 lights avar, klamppov and both povl and povp. Without knp8, sh ==
          // 3 lights only povl and sh == 2 only povp, each needing knp49.
          if (knp11 == false)
              {
               if (knp8 == true)
                  {
                   avar.renderer.material = vkl1;
                  }
               if (knp8 == true)
                  {
                   klamppov.renderer.material = vkl1;
                  }
               if (knp8 == true)
                  {
                   povl.renderer.material = gabvkl;
                  }
               if (sh == 3f && knp49 == true)
                    {
                     povl.renderer.material = gabvkl;
                     klamppov.renderer.material = vkl1;
                    }
                if (knp8 == true)
                  {
                   povp.renderer.material = gabvkl;
                  }
               if (sh == 2f && knp49 == true)
                    {
                     povp.renderer.material = gabvkl;
                     klamppov.renderer.material = vkl1;
                    }  
                      
              }
          
          // The dark phase. Indicators go off, and avar falls back to vkl2 or vikl as the sf and
          // knp49 state calls for.
          if (knp11 == true)
              {
               klamppov.renderer.material = vikl;
               povl.renderer.material = gabvikl;
               povp.renderer.material = gabvikl;
               if (sf > 1f)
                   {
                     if (knp49 == true)
                        {
                         avar.renderer.material = vkl2;
                        }
                      else
                        {
                         avar.renderer.material = vikl;
                        }
                    }
                  else
                    {
                     avar.renderer.material = vikl;
                    }     
              }
         }
       else
         {
          // With the cycle idle, indicators are held dark, and avar follows the same rule as the
          // dark phase.
          klamppov.renderer.material = vikl;
          povl.renderer.material = gabvikl;
          povp.renderer.material = gabvikl;
          if (sf > 1f)
              {
               if (knp49 == true)
                  {
                   avar.renderer.material = vkl2;
                  }
                else
                  {
                   avar.renderer.material = vikl;
                  }
              }
            else
              {
               avar.renderer.material = vikl;
              }
         }
          
      // The ray uses the shifted mouse position, so vo moves the picking point away from the drawn
      // cursor.
      MO = Input.mousePosition;
      MO.y = MO.y + vo;
      
      Ray ray = k1.ScreenPointToRay(MO);
      RaycastHit hit;
      
      // Forcing sf to 1 means the sf > 1 block below can only run while knp49 is true.
      if (knp49 == false)
        {
         sf = 1f;
        }
      
      // The dim state. Parts are vikl, and toggled items still need knp49 for vkl1. Switch lamps
      // are repainted only when their switch is off, so the lit materials set earlier survive.
      if (sf == 1)
         {
          gabar.renderer.material = gabvikl;
          prib.renderer.material = vikl;
          str1.renderer.material = vikl;
          str2.renderer.material = vikl;
          str3.renderer.material = vikl;
          ret.renderer.material = vikl;
          vbust.renderer.material = vikl;
          vents.renderer.material = vikl;
          ventk.renderer.material = vikl;
          knop3.renderer.material = vikl;
          knop4.renderer.material = vikl;
          podzer.renderer.material = vikl;
          blig.renderer.material = gabvikl;
          if (knp3 == false)
          {
           svkb.renderer.material = vikl;
          }
          if (knp4 == false)
          {
           svsl3.renderer.material = vikl;
          }            
          if (knp5 == false)
          {
           svsl2.renderer.material = vikl;
          }
          if (knp6 == false)
          {
           svsl1.renderer.material = vikl;
          }         
           
          if (knp37 == false) 
            {
             poze.renderer.material = vikl;
            }
           else
              {
               if (knp49 == true)
                 {
                  poze.renderer.material = vkl1;
                 }
                else
                  {
                   poze.renderer.material = vikl;
                  }
              }
          
          if (knp38 == false) 
            {
             knop.renderer.material = vikl;
            }
           else
              {
               if (knp49 == true)
                 {
                  knop.renderer.material = vkl1;
                 }
                else
                  {
                   knop.renderer.material = vikl;
                  }
              }
          
          if (knp39 == false) 
            {
             knop1.renderer.material = vikl;
            }
           else
              {
               if (knp49 == true)
                 {
                  knop1.renderer.material = vkl1;
                 }
                else
                  {
                   knop1.renderer.material = vikl;
                  }
              }
          
          if (knp40 == false) 
            {
             venk.renderer.material = vikl;
            }
           else
              {
               if (knp49 == true)
                 {
                  venk.renderer.material = vkl1;
                 }
                else
                  {
                   venk.renderer.material = vikl;
                  }
              }
          
          if (knp41 == false) 
            {
             vens.renderer.material = vikl;
            }
           else
              {
               if (knp49 == true)
                 {
                  vens.renderer.material = vkl1;
                 }
                else
                  {
                   vens.renderer.material = vikl;
                  }
              }
              
          if (knp42 == false) 
            {
             vbus.renderer.material = vikl;
            }
           else
              {
               if (knp49 == true)
                 {
                  vbus.renderer.material = vkl1;
                 }
                else
                  {
                   vbus.renderer.material = vikl;
                  }
              }
      
          // Both lights are turned off here and in the sf > 1 block. They come back on only
          // through the sf > 2 test.
          b1.light.enabled = false;
          b2.light.enabled = false;
          
          // Each dvr pair shows one flag. When the flag is false, the true-side object is dark and
          // the false-side object is vkl1 until its deadline passes. When it is true, the roles
          // swap. Here knp17 uses dvr9 with t7 and dvr10 with t8.
          if (knp17 == false)
          {
           dvr10.renderer.material = vikl;
           
               if (t7 > t1)
               {
                dvr9.renderer.material = vkl1;
               }
             else
               {
                dvr9.renderer.material = vikl;
               }
          }
        else
          {
           if (t8 > t1)
               {
                dvr10.renderer.material = vkl1;
               }
             else
               {
                dvr10.renderer.material = vikl;
               }
           dvr9.renderer.material = vikl;
          }

      
      
          // The same display rule for knp18, with dvr1 and t9 on the false side and dvr8 and t10
          // on the true side.
          if (knp18 == false)
          {
           dvr8.renderer.material = vikl;
           
              if (t9 > t1)
               {
                dvr1.renderer.material = vkl1;
               }
             else
               {
                dvr1.renderer.material = vikl;
               }
          }
        else
          {
           if (t10 > t1)
               {
                dvr8.renderer.material = vkl1;
               }
             else
               {
                dvr8.renderer.material = vikl;
               }
           dvr1.renderer.material = vikl;
          }

      
      
          // The same display rule for knp19, with dvr7 and t11 against dvr2 and t12.
          if (knp19 == false)
          {
           dvr2.renderer.material = vikl;

              if (t11 > t1)
               {
                dvr7.renderer.material = vkl1;
               }
             else
               {
                dvr7.renderer.material = vikl;
               }
          }
        else
          {
           if (t12 > t1)
               {
                dvr2.renderer.material = vkl1;
               }
             else
               {
                dvr2.renderer.material = vikl;
               }
           dvr7.renderer.material = vikl;
          }  
      
          // The same display rule for knp20, with dvr3 and t13 against dvr6 and t14.
          if (knp20 == false)
          {
           dvr6.renderer.material = vikl;

               if (t13 > t1)
               {
                dvr3.renderer.material = vkl1;
               }
             else
               {
                dvr3.renderer.material = vikl;
               }
          }
        else
          {
           if (t14 > t1)
               {
                dvr6.renderer.material = vkl1;
               }
             else
               {
                dvr6.renderer.material = vikl;
               }
           dvr3.renderer.material = vikl;
          }      
      
          // The same display rule for knp21, with dvr5 and t15 against dvr4 and t16.
          if (knp21 == false)
          {
           dvr4.renderer.material = vikl;
           
              if (t15 > t1)
               {
                dvr5.renderer.material = vkl1;
               }
             else
               {
                dvr5.renderer.material = vikl;
               }
          }
        else
          {
           if (t16 > t1)
               {
                dvr4.renderer.material = vkl1;
               }
             else
               {
                dvr4.renderer.material = vikl;
               }
           dvr5.renderer.material = vikl;
          }      
      
          // Because knp22 is forced off without knp49, the inner else only matters if knp22 was
          // set earlier in this same frame.
          if (knp22 == false)
          {
           retarder.renderer.material = vikl;
          }
        else
          {
           if (knp49 == true)
             {
              retarder.renderer.material = vkl1;
             }
            else
              {
               retarder.renderer.material = vikl;
              }
          }
          
          adom01.renderer.material = vikl;
          adom1.renderer.material = vikl;
          adom10.renderer.material = vikl;
          adom100.renderer.material = vikl;
          adom1000.renderer.material = vikl;
          adom10000.renderer.material = vikl;
          adom100000.renderer.material = vikl;
          
         }
      
      if (sf > 1f)
        {
         gabar.renderer.material = gabvkl;
         prib.renderer.material = vkl3;
         str1.renderer.material = vkl2;
         str2.renderer.material = vkl2;
         str3.renderer.material = vkl2;
         ret.renderer.material = vkl2;
         vbust.renderer.material = vkl2;
         vents.renderer.material = vkl2;
         ventk.renderer.material = vkl2;
         knop3.renderer.material = vkl2;
         knop4.renderer.material = vkl2;
         podzer.renderer.material = vkl2;
         // avar gets the background only when knp8 is off, so an active knp8 keeps the blink
         // material from the earlier section.
         if (knp8 == false)
          {
           avar.renderer.material = vkl2;
          }
         blig.renderer.material = gabvkl;
          if (knp3 == false)
          {
           svkb.renderer.material = vkl2;
          }
          if (knp4 == false)
          {
           svsl3.renderer.material = vkl2;
          }            
          if (knp5 == false)
          {
           svsl2.renderer.material = vkl2;
          }
          if (knp6 == false)
          {
           svsl1.renderer.material = vkl2;
          }         
           
          if (knp37 == false) 
            {
             poze.renderer.material = vkl2;
            }
           else
              {
               poze.renderer.material = vkl1;
              }
          
          if (knp38 == false) 
            {
             knop.renderer.material = vkl2;
            }
           else
              {
               knop.renderer.material = vkl1;
              }
          
          if (knp39 == false) 
            {
             knop1.renderer.material = vkl2;
            }
           else
              {
               knop1.renderer.material = vkl1;
              }
          
          if (knp40 == false) 
            {
             venk.renderer.material = vkl2;
            }
           else
              {
               venk.renderer.material = vkl1;
              }
          
          if (knp41 == false) 
            {
             vens.renderer.material = vkl2;
            }
           else
              {
               vens.renderer.material = vkl1;
              }
              
          if (knp42 == false) 
            {
             vbus.renderer.material = vkl2;
            }
           else
              {
               vbus.renderer.material = vkl1;
              }
      
          b1.light.enabled = false;
          b2.light.enabled = false;
          
          if (knp17 == false)
          {
           dvr10.renderer.material = vkl2;
           
               if (t7 > t1)
               {
                dvr9.renderer.material = vkl1;
               }
             else
               {
                dvr9.renderer.material = vkl2;
               }
          }
        else
          {
           if (t8 > t1)
               {
                dvr10.renderer.material = vkl1;
               }
             else
               {
                dvr10.renderer.material = vkl2;
               }
           dvr9.renderer.material = vkl2;
          }

      
      
          if (knp18 == false)
          {
           dvr8.renderer.material = vkl2;
           
              if (t9 > t1)
               {
                dvr1.renderer.material = vkl1;
               }
             else
               {
                dvr1.renderer.material = vkl2;
               }
          }
        else
          {
           if (t10 > t1)
               {
                dvr8.renderer.material = vkl1;
               }
             else
               {
                dvr8.renderer.material = vkl2;
               }
           dvr1.renderer.material = vkl2;
          }

      
      
          if (knp19 == false)
          {
           dvr2.renderer.material = vkl2;

              if (t11 > t1)
               {
                dvr7.renderer.material = vkl1;
               }
             else
               {
                dvr7.renderer.material = vkl2;
               }
          }
        else
          {
           if (t12 > t1)
               {
                dvr2.renderer.material = vkl1;
               }
             else
               {
                dvr2.renderer.material = vkl2;
               }
           dvr7.renderer.material = vkl2;
          }  
      
          if (knp20 == false)
          {
           dvr6.renderer.material = vkl2;

               if (t13 > t1)
               {
                dvr3.renderer.material = vkl1;
               }
             else
               {
                dvr3.renderer.material = vkl2;
               }
          }
        else
          {
           if (t14 > t1)
               {
                dvr6.renderer.material = vkl1;
               }
             else
               {
                dvr6.renderer.material = vkl2;
               }
           dvr3.renderer.material = vkl2;
          }      
      
          if (knp21 == false)
          {
           dvr4.renderer.material = vkl2;
           
              if (t15 > t1)
               {
                dvr5.renderer.material = vkl1;
               }
             else
               {
                dvr5.renderer.material = vkl2;
               }
          }
        else
          {
           if (t16 > t1)
               {
                dvr4.renderer.material = vkl1;
               }
             else
               {
                dvr4.renderer.material = vkl2;
               }
           dvr5.renderer.material = vkl2;
          }      
      
          if (knp22 == false)
          {
           retarder.renderer.material = vkl2;
          }
        else
          {
           retarder.renderer.material = vkl1;
          }
          
          adom01.renderer.material = vkl2;
          adom1.renderer.material = vkl2;
          adom10.renderer.material = vkl2;
          adom100.renderer.material = vkl2;
          adom1000.renderer.material = vkl2;
          adom10000.renderer.material = vkl2;
          adom100000.renderer.material = vkl2;
    }
    
    // Any sf above 2 also passed the sf > 1 block, which had just turned these lights off, so they
    // end the frame on.
    if (sf > 2f)
      {
       b1.light.enabled = true;
       b2.light.enabled = true;
      }

    // A miss leaves knp2 false, so o2 keeps the previous target even after the cursor leaves every
    // collider.
    if (Physics.Raycast (ray, out hit)) 
          {        
              knp2 = true;
              o1 = hit.collider.gameObject;
          
              if (hit.collider.gameObject == c1)
                {
                 knp2 = false;
                }
              
              if (hit.collider.gameObject == c2)
                {
                 knp2 = false;
                }
              
              if (hit.collider.gameObject == c3)
                {
                 knp2 = false;
                }
              
              if (hit.collider.gameObject == c4)
                {
                 knp2 = false;
                }
              
              if (hit.collider.gameObject == c5)
                {
                 knp2 = false;
                }
          }
       
       else
          {
           knp2 = false;
          }
          
     if (knp2 == true)
          {
           o2 = o1;
          }
          
     // Reset after the raycast, so knp1 ends the frame at 0 unless a control below sets a code.
     knp1 = 0;
     
     // Every action below runs on each frame the left button is held, not just the first.
     if (Input.GetKey(KeyCode.Mouse0))
         {
          
      // ru and si are always shown or hidden together, keyed on ru's current state.
      if (o2 == ub)
        {
         if (ru.renderer.enabled == true)
           {
            ru.renderer.enabled = false;
            si.renderer.enabled = false;
           }
          else
            {
             ru.renderer.enabled = true;
             si.renderer.enabled = true;
            }
        }
      
      // && binds tighter than ||, so this reads as a click on p1 OR (gar == 1 AND knp). The five
      // tests below use the same form.
      if (o2 == p1 || gar == 1 && knp == true)
        {
         p1.transform.localPosition = Pv10;
         p2.transform.localPosition = Pv21;
         p3.transform.localPosition = Pv31;
         pd.transform.localPosition = PvD1;
         pn.transform.localPosition = PvN1;
         pr.transform.localPosition = PvR1;
         ga = 1;
         knp = false;
        }
      
      if (o2 == p2 || gar == 2 && knp == true)
        {
         p1.transform.localPosition = Pv11;
         p2.transform.localPosition = Pv20;
         p3.transform.localPosition = Pv31;
         pd.transform.localPosition = PvD1;
         pn.transform.localPosition = PvN1;
         pr.transform.localPosition = PvR1;
         ga = 2;
         knp = false;
        }
      if (o2 == p3 || gar == 3 && knp == true)
        {
         p1.transform.localPosition = Pv11;
         p2.transform.localPosition = Pv21;
         p3.transform.localPosition = Pv30;
         pd.transform.localPosition = PvD1;
         pn.transform.localPosition = PvN1;
         pr.transform.localPosition = PvR1;
         ga = 3;
         knp = false;
        }
      
      if (o2 == pd || gar == 4 && knp == true)
        {
         p1.transform.localPosition = Pv11;
         p2.transform.localPosition = Pv21;
         p3.transform.localPosition = Pv31;
         pd.transform.localPosition = PvD0;
         pn.transform.localPosition = PvN1;
         pr.transform.localPosition = PvR1;
         ga = 4;
         knp = false;
        }
      if (o2 == pn || gar == 5 && knp == true)
        {
         p1.transform.localPosition = Pv11;
         p2.transform.localPosition = Pv21;
         p3.transform.localPosition = Pv31;
         pd.transform.localPosition = PvD1;
         pn.transform.localPosition = PvN0;
         pr.transform.localPosition = PvR1;
         ga = 5;
         knp = false;
        }
      
      if (o2 == pr || gar == 6 && knp == true)
        {
         p1.transform.localPosition = Pv11;
         p2.transform.localPosition = Pv21;
         p3.transform.localPosition = Pv31;
         pd.transform.localPosition = PvD1;
         pn.transform.localPosition = PvN1;
         pr.transform.localPosition = PvR0;
         ga = 6;
         knp = false;
        }
      
      // Clicking the false-side object of a pair clears its flag and the false-side deadline flag.
      // The true-side object sets the flag and re-arms the true-side deadline.
      if (o2 == dvr9)
        {
         knp17 = false;
         knp27 = false;
        }
      if (o2 == dvr10)
        {
         knp17 = true;
         knp28 = false;
        }
      
      if (o2 == dvr1)
        {
         knp18 = false;
         knp29 = false;
        }
      if (o2 == dvr8)
        {
         knp18 = true;
         knp30 = false;
        }
      
      if (o2 == dvr7)
        {
         knp19 = false;
         knp31 = false;
        }
      if (o2 == dvr2)
        {
         knp19 = true;
         knp32 = false;
        }
      
      if (o2 == dvr3)
        {
         knp20 = false;
         knp33 = false;
        }
      if (o2 == dvr6)
        {
         knp20 = true;
         knp34 = false;
        }
      
      // dvr5 and dvr4 drive knp18 to knp21 at once and re-arm their four deadlines. knp17 is left
      // alone.
      if (o2 == dvr5)
        {
         knp21 = false;
         knp20 = false;
         knp19 = false;
         knp18 = false;
         knp29 = false;
         knp35 = false;
         knp31 = false;
         knp33 = false;
        }
      if (o2 == dvr4)
        {
         knp21 = true;
         knp20 = true;
         knp19 = true;
         knp18 = true;
         knp30 = false;
         knp36 = false;
         knp32 = false;
         knp34 = false;
        }
      
      // Flips knp3. The switch clicks below work the same way and report codes 12 to 14.
      if (o2 == svkb)
        {
         knp1 = 11;
         if (knp3 == false)
            {
             knp3 = true;
            }
         else
            {
             knp3 = false;
            }
        }
      
      if (o2 == svsl3)
        {
         knp1 = 12;
         if (knp4 == false)
            {
             knp4 = true;
            }
         else
            {
             knp4 = false;
            }
        }
        
      if (o2 == svsl2)
        {
         knp1 = 13;
         if (knp5 == false)
            {
             knp5 = true;
            }
         else
            {
             knp5 = false;
            }
        }
      
       if (o2 == svsl1)
        {
         knp1 = 14;
         if (knp6 == false)
            {
             knp6 = true;
            }
         else
            {
             knp6 = false;
            }
        }         
      
      // The first pressed frame stores the anchor, and later frames measure from it. With NO =
      // (400, 300) and MO = (370, 260), sd = 30 and sa = 40.
      if (o2 == kluch)
        {
         if (knp7 == false)
            {
             NO = MO;
            }   
         knp7 = true;
         knp1 = 15;
         sd = NO.x - MO.x;
         sa = NO.y - MO.y;
        }
      // Flips knp8, sets sh to 4 when turning on or 1 when turning off, and starts a knp9 pulse
      // that lasts i1 seconds from t1.
      if (o2 == avar)
        {
         knp1 = 16;
         if (knp8 == false)
           {
            knp9 = true;
            t2 = t1;
            t3 = t2 + i1;
            knp8 = true;
            sh = 4f;
           }
         else
           {
            knp9 = true;
            t2 = t1;
            t3 = t2 + i1;
            knp8 = false;
            sh = 1f;
           }
        }
      
      // The ruch drag runs only on frames without scroll input. Scrolling over ruch is handled by
      // so instead.
      if (o2 == ruch && Input.GetAxis("Mouse ScrollWheel") == 0f)
        {
         if (knp10 == false)
            {
             NO = MO;
            }
          knp10 = true;
          knp1 = 17;
          sg = NO.y - MO.y;
          sj = NO.x - MO.x;
        }
      // The remaining drags share the NO anchor and each compute one axis: sl, sw, sr and sy.
      if (o2 == ruchnik)
        {
         if (knp13 == false)
            {
             NO = MO;
            }
          knp13 = true;
          knp1 = 18;
          sl = NO.y - MO.y;
        }
      if (o2 == fortoch)
        {
         if (knp14 == false)
            {
             NO = MO;
            }
          knp14 = true;
          knp1 = 19;
          sw = NO.x - MO.x;
        }
       if (o2 == shtorka)
        {
         if (knp15 == false)
            {
             NO = MO;
            }  
          knp15 = true;
          knp1 = 20;
          sr = NO.y - MO.y;
        }
      if (o2 == ruchshtor)
        {
         if (knp16 == false)
            {
             NO = MO;
            }
          knp16 = true;
          knp1 = 21;
          sy = NO.y - MO.y;
        }
     
      // Plain on/off toggles, painted in the sf == 1 and sf > 1 blocks.
      if (o2 == poze)
        {
         if (knp37 == false)
            {
             knp37 = true;
            }
          else
            {
             knp37 = false;
            }
        }
      
      if (o2 == knop)
        {
         if (knp38 == false)
            {
             knp38 = true;
            }
          else
            {
             knp38 = false;
            }
        }
        
      if (o2 == knop1)
        {
         if (knp39 == false)
            {
             knp39 = true;
            }
          else
            {
             knp39 = false;
            }
        }
      
      if (o2 == venk)
        {
         if (knp40 == false)
            {
             knp40 = true;
            }
          else
            {
             knp40 = false;
            }
        }
      
      if (o2 == vens)
        {
         if (knp41 == false)
            {
             knp41 = true;
            }
          else
            {
             knp41 = false;
            }
        }
        
      if (o2 == vbus)
        {
         if (knp42 == false)
            {
             knp42 = true;
            }
          else
            {
             knp42 = false;
            }
        }
        
      // Turning knp22 on needs knp49. Turning it off works in any state.
      if (o2 == retarder)
        {
         if (knp22 == false)
            {
             if (knp49 == true)
               {
                knp22 = true;
               }
             else
               {
                knp22 = false;
               }
            }
          else
            {
             knp22 = false;
            }
        }
        
      if (o2 == sign)
        {
         knp43 = true;
        }
      
      if (o2 == vikld)
        {
         knp44 = true;
        }
      
     if (o2 == vkld)
        {
         knp45 = true;
        }
      
         }
       
       else
          {
           // On release, each drag flag is cleared only when o1 is not the object named in its
           // test. While a flag stays true, the next press reuses the old anchor NO.
           if (o1 != kluch)
                 {knp7 = false;}
           if (o1 != kluch)
                 {knp10 = false;}
           if (o1 != kluch)
                 {knp13 = false;}
           
           if (o1 != fortoch)
                 {knp14 = false;}
           if (o1 != fortoch)
                 {knp15 = false;}
                          
           if (o1 != ruchshtor)
                 {knp16 = false;}
          }
     
     // Ends the knp9 pulse once the time set by the avar click has passed.
     if (t3 < t1)
        {
         knp9 = false;
        }
      
      // knp23 and knp24 exclude each other. Pressing the key of the one already set clears it and
      // sets knp25.
      if (Input.GetKey(KeyCode.Q))
         {
          if (knp23 == false)
             {
              knp23 = true;
              knp24 = false;
              knp25 = false;
             }
           else
             {
              knp23 = false;
              knp25 = true;
             }
         }
       
       if (Input.GetKey(KeyCode.E))
         {
          if (knp24 == false)
             {
              knp24 = true;
              knp23 = false;
              knp25 = false;
             }
           else
             {
              knp24 = false;
              knp25 = true;
             }
         }
       
       // F flips knp26 with no other effect in this method.
       if (Input.GetKey(KeyCode.F))
         {
          if (knp26 == false)
             {
              knp26 = true;
             }
           else
             {
              knp26 = false;
             }
         }
     }
   }
