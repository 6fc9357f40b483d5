using UnityEngine;

/// <summary>
/// This class switches room lighting materials and lights from the keyboard. Every GameObject and
/// material field must be assigned, because Start and Update use them without checks.
/// </summary>
public class svet : MonoBehaviour {
	//-----------------------------------------------------------------------
	public Material vkl; // Материал для включенного света
	public Material vikl; // Материал для выключенного света
	public Material vkl1; // Материал для включенного света cubs
	public Material vikl1; // Материал для выключенного света cubs

	/// <summary>
	/// i cycles 0, 1, 2, 0 on the "l" key. j alternates 0 and 1 on the ";" key.
	/// </summary>
	public int i=0; // переключатель состояний света
	public int j=0; // переключатель состояний бра

	public GameObject g1; // коробка сверху
	public GameObject g2; 
	public GameObject g3; 
	public GameObject g4; 
	public GameObject g5; 
	public GameObject g6; 
	public GameObject g7; 
	public GameObject g8; 
	public GameObject g9; 
	public GameObject g10; 
	public GameObject g11; 
	public GameObject g12; 
	public GameObject g13; 
	public GameObject g14; 
	public GameObject g15; 
	public GameObject g16; 
	public GameObject g17; 
	public GameObject bs1; // бра прав 
	public GameObject bs2; // бра лев
	public GameObject bs3; // коробка бра прав
	public GameObject ds1; // день бра прав
	public GameObject ds2; // день бра лев
	public GameObject ds3; // коробка день бра

	//-----------------------------------------------------------------------
	public float interval;
	public bool xp;
	public bool xl;
	public bool a;
	public bool yp;
	public bool yl;
	public bool ya;
	/// <summary>
	/// These are absolute Time.time values and start at 0, so each mode fires immediately when
	/// first enabled.
	/// </summary>
	float tp, tl, ta; // время следующего переключения каждого режима потолка
	public GameObject pp1; // Куб правой части общего потолка
	public GameObject pp2; 
	public GameObject pp3; 
	public GameObject pl1; // Куб левой
	public GameObject pl2; 
	public GameObject pl3; 
	public svet()
	{
		// Unity assigns serialized inspector values after construction, so 2 seconds is only the
		// default for a newly added component.
		interval = 2.0f;// интервал мигания потолка
	}
	//-----------------------------------------------------------------------
	public bool z;
	public GameObject k1; // кубик подсказки
	public GameObject k2; // Свет от кубика подсказки
	//-----------------------------------------------------------------------
	public bool s; // если включены цубы
	public GameObject s1; // цубики
	public GameObject s2; 
	public GameObject s3; 
	public GameObject s4; 
	public GameObject s5; 
	public GameObject s6;
    public GameObject s7; // центр цубов
	public GameObject s8; 
	public GameObject s9; 
	public GameObject s10; 
	public GameObject s11; 
	public GameObject s12;
	//-----------------------------------------------------------------------
	void Start () {
		// Start puts every object in its off state, matching i and j at 0 and all toggles false.
		g1.renderer.material = vikl; // Выключенный ттем сверху
		g2.renderer.material = vikl;
		g3.renderer.material = vikl;
		g4.renderer.material = vikl;
		g5.renderer.material = vikl;
		g6.renderer.material = vikl;
		g7.renderer.material = vikl;
		g8.renderer.material = vikl;
		g9.renderer.material = vikl;
		g10.renderer.material = vikl;
		g11.renderer.material = vikl;
		g12.renderer.material = vikl;
		g13.renderer.material = vikl;
		g14.renderer.material = vikl;
		g15.renderer.material = vikl;
		g16.renderer.material = vikl;
		g17.renderer.material = vikl;
		bs1.light.enabled = false; //световой бра
        bs2.light.enabled = false; //световой бра
		bs3.renderer.material = vikl; // коробка 
		ds1.light.enabled = false; //день бра
		ds2.light.enabled = false; //день бра
		ds3.renderer.material = vikl; // коробка день бра
		pp1.renderer.material = vikl; // Первый куб потолка
		pp2.renderer.material = vikl; // Второй куб потолка
		pp3.renderer.material = vikl; // Третий куб потолка
		pl1.renderer.material = vikl;
		pl2.renderer.material = vikl;
		pl3.renderer.material = vikl;
		k1.renderer.material = vikl1; // Выключенный кубик подсказки
		k2.light.enabled = false;//Фал от кубика подсказки выкл
		s1.renderer.material = vikl1;//Кубы выкл
		s2.renderer.material = vikl1;
		s3.renderer.material = vikl1;
		s4.renderer.material = vikl1;
		s5.renderer.material = vikl1;
		s6.renderer.material = vikl1;
		s7.light.enabled = false;//Свет от кубов
		s8.light.enabled = false;
		s9.light.enabled = false;
		s10.light.enabled = false;
		s11.light.enabled = false;
		s12.light.enabled = false;
		}
	//-----------------------------------------------------------------------
	void Update () {
		
		// GetKeyUp is true only in the frame the key is released, so one press advances one state.
		if (Input.GetKeyUp ("l")) { //Переключатель натурального освещения
			i++; //включение света домом
			if (i == 3) { //если включены все состояния i=0
				i = 0;
			}
				// State 1 lights g2 to g17 and the sconce box but leaves g1 and the sconce lights
				// off. State 2 adds them.
				if (i == 1)			{   //прикрасат потолок
				bs3.renderer.material = vkl; // зажигание коробок бра
			g2.renderer.material  = vkl;
			g3.renderer.material  = vkl;
			g4.renderer.material  = vkl;
			g5.renderer.material  = vkl;
			g6.renderer.material  = vkl;
			g7.renderer.material  = vkl;
			g8.renderer.material  = vkl;
			g9.renderer.material  = vkl;
			g10.renderer.material  = vkl;
			g11.renderer.material  = vkl;
			g12.renderer.material  = vkl;
			g13.renderer.material  = vkl;
			g14.renderer.material  = vkl;
			g15.renderer.material  = vkl;
			g16.renderer.material  = vkl;
			g17.renderer.material  = vkl;
			}
			else if (i == 2)//включение натурального освещения
			{
				bs3.renderer.material = vkl; // зажигание коробок бра
			g2.renderer.material  = vkl;
			g3.renderer.material  = vkl;
			g4.renderer.material  = vkl;
			g5.renderer.material  = vkl;
			g6.renderer.material  = vkl;
			g7.renderer.material  = vkl;
			g8.renderer.material  = vkl;
			g9.renderer.material  = vkl;
			g10.renderer.material  = vkl;
			g11.renderer.material  = vkl;
			g12.renderer.material  = vkl;
			g13.renderer.material  = vkl;
			g14.renderer.material  = vkl;
			g15.renderer.material  = vkl;
			g16.renderer.material  = vkl;
			g17.renderer.material  = vkl;
				// Sconce lights come on here only while the daytime sconces are off, so the two
				// pairs are never lit at the same time.
				if (j == 0 || j == 2) // если переключатель не на включение дному бра
				{
					bs1.light.enabled = true;	//включить бра
        		    bs2.light.enabled = true;
				}
			g1.renderer.material = vkl; //верхняя коробка
			}
			else
			{
				// While the daytime sconces are on, the sconce box keeps its lit material after
				// the ceiling goes dark.
				if (j == 0 || j == 2)
				{
					bs3.renderer.material = vikl; // гашение коробок бра
				}
			g2.renderer.material = vikl;// выключение освящение
			g3.renderer.material = vikl;
			g4.renderer.material = vikl;
			g5.renderer.material = vikl;
			g6.renderer.material = vikl;
			g7.renderer.material = vikl;
			g8.renderer.material = vikl;
			g9.renderer.material = vikl;
			g10.renderer.material = vikl;
			g11.renderer.material = vikl;
			g12.renderer.material = vikl;
			g13.renderer.material = vikl;
			g14.renderer.material = vikl;
			g15.renderer.material = vikl;
			g16.renderer.material = vikl;
			g17.renderer.material = vikl;
			bs1.light.enabled = false;	//выключение бра	
			bs2.light.enabled = false;
			g1.renderer.material = vikl; //верхняя коробка
			}
		}
		//-----------------------------------------------------------------------
		if (Input.GetKeyUp (";")) { //Включенебра, если ввключен натуральный свет
			j++;
			if (j == 2) { //2 состояния - 0 выключено 1 включено, потом заново
				j = 0;
			}
				if (j == 1){
				ds1.light.enabled = true;	//включить день бра	
				ds2.light.enabled = true;
				// The daytime sconces replace the sconce lights while they are on.
				bs1.light.enabled = false;	//выключение свет бра
				bs2.light.enabled = false;
			ds3.renderer.material = vkl; // зажигание коробок бра
			}
			else 
			{
				// This restores the sconce lights only in state 2, the same condition the "l"
				// handler uses, so toggling the daytime sconces never lights them while the
				// ceiling is dark.
				if (i == 2)//если свет включен
				{
				bs1.light.enabled = true;	//включить свет бра	
				bs2.light.enabled = true;
				}
				ds1.light.enabled = false;	//выключить день бра	
				ds2.light.enabled = false;
			ds3.renderer.material = vikl; // гашение коробок бра
			}
		}
		//-----------------------------------------------------------------------
		//включение типа цветомузыки
		//xp - 1
		//xl - 2
		//a - 3
		
		if (Input.GetKeyUp (".")) { //прогрессивное освещение
			// Pressing the key of the active mode switches it off, and pressing another mode's key
			// switches to that mode, so at most one of xp, xl and a is true.
			if (!xp) {
				xp = true;
				xl = false;
				a = false;				
			} else 
				xp = false; 
		}
		
		if (Input.GetKeyUp (",")) { //линейное освещение
			if (!xl) {
				xl = true;
				xp = false;
				a = false;
			} else 
				xl = false;
		}
		
		if (Input.GetKeyUp ("/")) { //каждый сам за себя
			if (!a) {
				xl = false;
				xp = false;
				a = true;
			} else {
				a = false;
			}
		}
		//-----------------------------------------------------------------------
		//правая сторона
		if (xp) {
			float t1 = Time.time;							// время включения
			// tp starts at 0, so the first frame in this mode toggles at once. With interval 2 and
			// Time.time 5.0 the cubes light and tp becomes 7.0; they go dark at the first frame at
			// or after 7.0, giving a 4 second on-off cycle.
			if (t1 >= tp) {
				tp = Time.time + interval;                //время следующего переключения
				if (yp) {
				pp1.renderer.material = vikl;
				pp2.renderer.material = vikl;
				pp3.renderer.material = vikl;
				yp = false;
				} else { 
				pp1.renderer.material = vkl;
				pp2.renderer.material = vkl;
				pp3.renderer.material = vkl;
				yp= true;
				}
			}
		} else if (!a) { // в режиме всей панели её кубы ведёт только он
				// Resetting yp to false means the next time this mode starts, its first toggle
				// lights the cubes.
				pp1.renderer.material = vikl;
				pp2.renderer.material = vikl;
				pp3.renderer.material = vikl;
				yp = false;
			}
		//-----------------------------------------------------------------------
		//левая сторона
		if (xl) {
			float t1 = Time.time;							// время включения
			if (t1 >= tl) {
				tl = Time.time + interval;                //время следующего переключения
				if (yl) {
				pl1.renderer.material = vikl;
				pl2.renderer.material = vikl;
				pl3.renderer.material = vikl;
				yl = false;
				} else { 
				pl1.renderer.material = vkl;
				pl2.renderer.material = vkl;
				pl3.renderer.material = vkl;
				yl= true;
				}
			}
		} else if (!a) {
				pl1.renderer.material = vikl;
				pl2.renderer.material = vikl;
				pl3.renderer.material = vikl;
				yl = false;
			}
		//-----------------------------------------------------------------------
		//идет вся панель
		if (a) {
			float t1 = Time.time;							// время включения
			if (t1 >= ta) {
				ta = Time.time + interval;                //время следующего переключения
				if (ya) {
				pl1.renderer.material = vikl;
				pl2.renderer.material = vikl;
				pl3.renderer.material = vikl;
				pp1.renderer.material = vikl;
				pp2.renderer.material = vikl;
				pp3.renderer.material = vikl;
				ya = false;
				} else { 
				pl1.renderer.material = vkl;
				pl2.renderer.material = vkl;
				pl3.renderer.material = vkl;
				pp1.renderer.material = vkl;
				pp2.renderer.material = vkl;
				pp3.renderer.material = vkl;
				ya= true;
				}
			}
		} else
				ya = false;
			
		//-----------------------------------------------------------------------
		//Кубик вкл выкл
		if (Input.GetKeyUp ("k")) { //включение Кубика подсказки с эффектом
			if (!z) {
				z = true;
				} else {
				z = false;
			}
		}
		// The state is applied every frame, not only on a key press, so these materials and lights
		// follow z at all times.
		if (z) { // если включен состояние
		k1.renderer.material = vkl1; // Включенный кубик подсказки
		k2.light.enabled = true; //включить свет
				} else {
				k1.renderer.material = vikl1; // Выключенный кубик подсказки
				k2.light.enabled = false;
				}
		//-----------------------------------------------------------------------
		if (Input.GetKeyUp ("'")) { //включение кубов
			if (!s) {
				s = true;
				} else {
				s = false;
			}
		}
		// Like z above, s is applied every frame, so the cube materials and lights are set again
		// each frame.
		if (s) { // если включен состояние
			s1.renderer.material = vkl1;
			s2.renderer.material = vkl1;
			s3.renderer.material = vkl1;
			s4.renderer.material = vkl1;
			s5.renderer.material = vkl1;
			s6.renderer.material = vkl1;			
		s7.light.enabled = true;//Свет от кубов
		s8.light.enabled = true;
		s9.light.enabled = true;
		s10.light.enabled = true;
		s11.light.enabled = true;
		s12.light.enabled = true;
				} else {
				s1.renderer.material = vikl1;
				s2.renderer.material = vikl1;
				s3.renderer.material = vikl1;
				s4.renderer.material = vikl1;
				s5.renderer.material = vikl1;
				s6.renderer.material = vikl1;
		s7.light.enabled = false;//Свет от кубов
		s8.light.enabled = false;
		s9.light.enabled = false;
		s10.light.enabled = false;
		s11.light.enabled = false;
		s12.light.enabled = false;
				}
		}
	void Main () {
	
	}
}
