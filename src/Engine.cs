/*
 * Drives one mission. `Awake` places the player at a start position, gives enemy types to that
 * position's spawns for the chosen goal, and spawns the enemies through `EngineEnemy`.
 * `TestujMisi` is polled every half second: it checks win or loss from kill counters and from
 * `jakyVojakZabit`/`jakyVojakDetekovan`, which other components set, then writes the task text.
 * Called with true, it only predicts whether the aimed target would finish the mission. Every
 * ending goes once through `KonecHry` into a coroutine that freezes time and shows tutorial or
 * mission results, saving currency and progress.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


/// <summary>
/// Unity adds these components automatically, so `GetComponent` for `EnginePopisky` and
/// `EngineEnemy` always finds them.
/// </summary>
[RequireComponent(typeof(EnginePopisky))]
[RequireComponent(typeof(EngineZabijeniVrade))]
[RequireComponent(typeof(EngineEnemy))]

public class Engine : MonoBehaviour 
{
	/// <summary>
	/// Only `ZabijKonkretnihoEnemyho`, `NajdiKonkretnihoEnemyho` and `ZabijPoporade` get spawn
	/// types assigned; every other goal leaves all spawns `BezTypu`.
	/// </summary>
	public enum UkolMise                 
	{ZabijKonkretnihoEnemyho,NajdiKonkretnihoEnemyho,ZabijVsechny,ZabijPoporade,ZabijCast,
		ZabijMirenou,ZabijsNadechem,ZabijHeadshotem,ZabijLimb,ZabijBody}

	public bool nesmrtelnost;
	public UkolMise ukolMise;
	/// <summary>
	/// Upper bound of a random 0..N bonus added to `pocetPotrebnychZabiti` in `Start`.
	/// </summary>
	public int extraPotrebnychZabiti;
	public bool zakazNadech;
	public bool zakazThermo;
	public bool zakazZoom;
	public Enemy.TypEnemy typEnemyho;
	public Enemy.TypEnemy[] typEnemyhoPoradi;
	/// <summary>
	/// Index into `typEnemyhoPoradi` of the next type that must die.
	/// </summary>
	private int poradiTypEnemy;
	/// <summary>
	/// Last kill type already handled, so one reported kill is not applied again on later polls.
	/// </summary>
	private Enemy.TypEnemy posledniZabityVrade;
	public bool zabitiNespravnehoUkonciMisi;
	public bool miseOmezenaCasem;
	public float casNaMisi;

	public float silaVetru;
	public float jakCastoMenitVitr;
	[HideInInspector]
	public Enemy.TypEnemy jakyVojakZabit;
	[HideInInspector]
	public Enemy.TypEnemy jakyVojakDetekovan;
	[HideInInspector]
	public bool budeKonecHry;
	[HideInInspector]
	public int pocetZabitych;
	/// <summary>
	/// Guards `KonecHry` so the results coroutine starts once, and stops the mission timer.
	/// </summary>
	private bool konecHryVolan;
	
	private Body body;
	private Strileni strileni;

	private GameObject player;
	private Zivoty zivoty;
	private EngineEnemy engineEnemy;
	private IngameUI ingameUI;
	private Vitr vitr;

	private Mireni mireni;
	private Nadech nadech;

	private EnginePopisky enginePopisky;

	public List<GameObject> startPozice = new List<GameObject>();
	public bool vynutPozici;
	public string vynucenaPozice;
	public int rewardNormal;
	public int rewardGold;
	public int rewardVrtulnik;
	/// <summary>
	/// Zero or less means the goal applies to all enemies in `ZabijSPromennou`.
	/// </summary>
	public int pocetPotrebnychZabiti=3;
	
	[HideInInspector]
	public int pocetZabitychMirenou;
	[HideInInspector]
	public int pocetZabitychSnadechem;
	[HideInInspector]
	public int pocetZabitychHeadshotem;
	[HideInInspector]
	public int pocetZabitychLimb;
	[HideInInspector]
	public int pocetZabitychBody;
	
	[HideInInspector]
	public bool muzuPocitatCas=true;
	
	void Awake()
	{
		// Tagged so other objects can find the engine by tag.
		tag="Engine";
		
		// `KonecHryCekej` sets `timeScale` to 0, so it is restored when a mission loads.
		Time.timeScale=1;
		
		player=GameObject.FindWithTag("Player");
		strileni=player.GetComponent<Strileni>();
		zivoty=player.GetComponent<Zivoty>();
		ingameUI=player.GetComponent<IngameUI>();
		vitr=player.GetComponent<Vitr>();
		
		mireni=player.GetComponent<Mireni>();
		nadech=player.GetComponent<Nadech>();
		body=player.GetComponent<Body>();
		enginePopisky=GetComponent<EnginePopisky>();
		vitr.silaVetru=silaVetru;
		vitr.jakCastoMenitVitr=jakCastoMenitVitr;

		// The list set in the inspector is replaced by every object tagged `StartPozice`.
		startPozice.Clear();
		startPozice.AddRange(GameObject.FindGameObjectsWithTag("StartPozice"));

		// The matching position is appended to the end so index `Count-1` selects it. If no name
		// matches, `Count-1` is simply the last object found.
		if(vynutPozici)
		{
			for(int i=0; i<startPozice.Count; i++)
			{
				if(startPozice[i].name==vynucenaPozice)
				{
					startPozice.Add(startPozice[i]);
					break;
				}
			}
		}

		int cisloPozice;
		if(vynutPozici)
		{
			cisloPozice=startPozice.Count-1;
		}
		else
		{
			// The integer `Random.Range` excludes the upper bound, so every index is valid.
			cisloPozice=Random.Range(0,startPozice.Count);
		}

		player.transform.position=startPozice[cisloPozice].transform.position;

		// The player turns to face the child named "End Pozice".
		Transform endPozice=startPozice[cisloPozice].transform.FindChild("End Pozice");
		player.transform.LookAt(endPozice,Vector3.up);

		// Only spawns under the chosen start position are used.
		EnemySpawn[] enemySpawn=startPozice[cisloPozice].GetComponentsInChildren<EnemySpawn>();

		// Types are assigned before spawning so the spawned enemies carry them.
		RozmistiTypyNahodne(enemySpawn);

		engineEnemy=GetComponent<EngineEnemy>();
		engineEnemy.SpawnujEnemaky(enemySpawn);

		print("Aktivuji misi: "+gameObject.name);
	}

	void Start()
	{	
		strileni.NajdiAnimatory();
		// The direct call fills the task text at once; the repeating call re-checks every 0.5
		// seconds until `KonecHry` cancels it.
		InvokeRepeating("TestujMisiInvoke",0,0.5f);
		TestujMisi(false);

		Termovize termovize=player.GetComponent<Termovize>();
		termovize.InitTermovize();

		if(zakazNadech)
		{
			nadech.buttonNadech.SetActive(false);
		}

		if(zakazThermo)
		{
			termovize.buttonTermovize.SetActive(false);
		}

		if(zakazZoom)
		{
			Zoom zoom=player.GetComponent<Zoom>();
			zoom.buttonZoom.SetActive(false);
		}

		// Example: with 3 required, extra 2 and 4 enemies, the roll gives 3..5, and any result of
		// 4 or more becomes 3, so at least one enemy is never required.
		if(extraPotrebnychZabiti>0)
		{
			pocetPotrebnychZabiti+=Random.Range(0,extraPotrebnychZabiti+1);
			
			if(pocetPotrebnychZabiti>=engineEnemy.enemy.Count)
			{
				pocetPotrebnychZabiti=engineEnemy.enemy.Count-1;
			}
		}

	}

	/// <summary>
	/// `GetValues` includes every member, `BezTypu` too, and the exclusive upper bound makes each
	/// equally likely.
	/// </summary>
	private static T VratNahodnyEnum<T>()
	{
    	System.Array enumArray=System.Enum.GetValues(typeof(T));
    	return (T)enumArray.GetValue(UnityEngine.Random.Range(0,enumArray.Length));
	}
		
	void RozmistiTypyNahodne(EnemySpawn[] enemySpawn)
	{
		foreach(EnemySpawn aEnemySpawn in enemySpawn)
		{
			// Resetting first lets `ZabijPoporade` recognise free spawns by `BezTypu`.
			aEnemySpawn.typEnemy=Enemy.TypEnemy.BezTypu;
		}

		Enemy.TypEnemy typEnemy;                    //random type
		switch(ukolMise)
		{
		case UkolMise.ZabijKonkretnihoEnemyho:
		case UkolMise.NajdiKonkretnihoEnemyho:
			// One random spawn gets the target type. The others redraw until they get a type that
			// is neither the target nor `BezTypu`, so the target type appears exactly once.
			int spawnID=Random.Range(0,enemySpawn.Length);
			enemySpawn[spawnID].typEnemy=typEnemyho;

			for(int i=0; i<enemySpawn.Length; i++)
			{
				if(i==spawnID)
				{continue;}

				do
				{
					typEnemy=VratNahodnyEnum<Enemy.TypEnemy>();
				}
				while(typEnemy==typEnemyho || typEnemy==Enemy.TypEnemy.BezTypu);
				enemySpawn[i].typEnemy=typEnemy;
			}

			break;
			
		case UkolMise.ZabijPoporade:
			// Each listed type goes to a distinct random free spawn; spawns left over stay
			// `BezTypu`.
			foreach(Enemy.TypEnemy aTyp in typEnemyhoPoradi)
			{
				do
				{
					spawnID=Random.Range(0,enemySpawn.Length);
				}
				while(enemySpawn[spawnID].typEnemy!=Enemy.TypEnemy.BezTypu);
				enemySpawn[spawnID].typEnemy=aTyp;
			}
			break;
		} 			
	}
	

	void Update()
	{
		// When the countdown reaches zero the mission fails immediately, without the 2.2-second
		// delay.
		if(miseOmezenaCasem && !konecHryVolan && muzuPocitatCas)
		{
			casNaMisi-=Time.deltaTime;
			if(casNaMisi<=0)
			{
				KonecHry(false,true);
			}
		}

		// This is checked every frame, but `konecHryVolan` makes repeated calls harmless.
		if(zivoty.zivotyHlavniho<=0)
		{
			KonecHry(false,true);
		}

		if(!budeKonecHry)
		{
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				ingameUI.Pauza();
			}
		}

	}


	void TestujMisiInvoke()
	{TestujMisi(false);}


	/// <summary>
	/// With `pouzeTest` true it only predicts, from the aimed target, whether the next kill ends
	/// the mission; it sets `budeKonecHry` and returns true without ending. With false it judges
	/// recorded kills and may call `KonecHry`. Any early return skips the task-text update.
	/// </summary>
	public bool TestujMisi(bool pouzeTest)     //testuj jestli je mise splnena a tim padem i konec hry
	{
		string textUkoluMise=string.Empty;
		int testJe=0;
		int castKTestu=0;
				
		switch(ukolMise)
		{
		case UkolMise.ZabijKonkretnihoEnemyho:

			if(pouzeTest)
			{
				// Aimed hit zones carry an `EnemyTarget` that links back to their `Enemy`.
				if(mireni.zamirenyTag=="EnemyTarget")     
				{
					Enemy jakyEnemyZamirenej=mireni.zamirenyGameObject.GetComponent<EnemyTarget>().enemy;
					// `zapocitan` excludes enemies that are already counted.
					if(typEnemyho==jakyEnemyZamirenej.typEnemy && !jakyEnemyZamirenej.zapocitan)
					{
						budeKonecHry=true;
						print("Bude konec");
						return true;
					}
				}

			}
			else
			{
				if(jakyVojakZabit!=Enemy.TypEnemy.BezTypu)
				{
					if(typEnemyho==jakyVojakZabit)
					{
						budeKonecHry=true;
						KonecHry(true);
						return true;
					}
					else
					{
						if(zabitiNespravnehoUkonciMisi)
						{
							budeKonecHry=true;
							KonecHry(false);
							return true;
						}
					}
				}
			}

			if(zabitiNespravnehoUkonciMisi)
			{
				textUkoluMise="KILL ONLY ENEMY "+typEnemyho.ToString().ToUpper();
			}
			else
			{
				textUkoluMise="KILL ENEMY "+typEnemyho.ToString().ToUpper();
			}

			break;
			
		case UkolMise.ZabijPoporade:

			if(pouzeTest)
			{
				// It predicts only when the last type in the order is due, e.g. length 3 and index
				// 2.
				if(poradiTypEnemy+1==typEnemyhoPoradi.Length)
				{
					if(mireni.zamirenyTag=="EnemyTarget")     
					{
						Enemy jakyEnemyZamirenej=mireni.zamirenyGameObject.GetComponent<EnemyTarget>().enemy;
						if(typEnemyhoPoradi[poradiTypEnemy]==jakyEnemyZamirenej.typEnemy)
						{
							budeKonecHry=true;
							print("Bude konec");
							return true;
						}
					}
				}
			}
			else
			{
				if(jakyVojakZabit!=Enemy.TypEnemy.BezTypu)
				{
					// A kill is handled only when `jakyVojakZabit` differs from the last handled
					// one.
					if(posledniZabityVrade!=jakyVojakZabit)
					{
						posledniZabityVrade=jakyVojakZabit;
						// With order [A,B]: killing A moves the index to 1, and killing B moves it
						// to 2, which ends in a win. Any wrong type is a loss.
						if(typEnemyhoPoradi[poradiTypEnemy]==jakyVojakZabit)
						{
							poradiTypEnemy++;
							if(poradiTypEnemy>=typEnemyhoPoradi.Length)
							{
								poradiTypEnemy=0;
								budeKonecHry=true;
								KonecHry(true);
								return true;
							}
						}
						else
						{
							budeKonecHry=true;
							KonecHry(false);
							return true;
						}
					}
				}
			}

			textUkoluMise="KILL ENEMIES IN ORDER ";
			foreach(Enemy.TypEnemy aTyp in typEnemyhoPoradi)
			{
				textUkoluMise+=aTyp.ToString().ToUpper()+" ";
			}
			break;
			
		case UkolMise.NajdiKonkretnihoEnemyho:
			// Detecting the target wins. Killing any typed enemy loses when
			// `zabitiNespravnehoUkonciMisi` is set, and killing the target itself always loses.
			if(jakyVojakDetekovan!=Enemy.TypEnemy.BezTypu && typEnemyho==jakyVojakDetekovan)
			{
				budeKonecHry=true;
				KonecHry(true);
				return true;
			}

			if(zabitiNespravnehoUkonciMisi && jakyVojakZabit!=Enemy.TypEnemy.BezTypu)
			{
				budeKonecHry=true;
				KonecHry(false);
				return true;
			}

			if(jakyVojakZabit==typEnemyho)
			{
				budeKonecHry=true;
				KonecHry(false);
				return true;
			}

			if(zabitiNespravnehoUkonciMisi)
			{
				textUkoluMise="DETECT ENEMY "+typEnemyho.ToString().ToUpper();
			}
			else
			{
				textUkoluMise="DETECT ENEMY "+typEnemyho.ToString().ToUpper();
			}
			break;
			
		case UkolMise.ZabijVsechny:

			if(pouzeTest)
			{
				// It predicts only when one enemy is left and the aim is on one not yet counted.
				if(engineEnemy.enemy.Count==pocetZabitych+1)
				{
					if(mireni.zamirenyTag=="EnemyTarget")     
					{
						Enemy jakyEnemyZamirenej=mireni.zamirenyGameObject.GetComponent<EnemyTarget>().enemy;
						if(!jakyEnemyZamirenej.zapocitan)
						{
							budeKonecHry=true;
							print("Bude konec");
							return true;
						}
					}
				}
			}
			else
			{
				if(engineEnemy.enemy.Count==pocetZabitych)
				{
					budeKonecHry=true;
					KonecHry(true);
					return true;
				}
			}
			
			// E.g. "KILL ALL ENEMIES 2/5".
			textUkoluMise="KILL ALL ENEMIES "+pocetZabitych.ToString()+"/"+engineEnemy.enemy.Count.ToString();
			break;
			
		case UkolMise.ZabijCast:
			if(pouzeTest)
			{
				if(pocetPotrebnychZabiti==pocetZabitych+1)
				{
					if(mireni.zamirenyTag=="EnemyTarget")     
					{
						Enemy jakyEnemyZamirenej=mireni.zamirenyGameObject.GetComponent<EnemyTarget>().enemy;
						if(!jakyEnemyZamirenej.zapocitan)
						{
							budeKonecHry=true;
							print("Bude konec");
							return true;
						}

					}

				}
			}
			else
			{
				if(pocetPotrebnychZabiti==pocetZabitych)
				{
					budeKonecHry=true;
					KonecHry(true);
					return true;
				}
			}
			
			// With 3 needed, 1 killed and 5 enemies this reads "KILL 2 ENEMIES OUT OF 4".
			castKTestu=pocetPotrebnychZabiti-pocetZabitych;
			{textUkoluMise="KILL "+castKTestu.ToString()+" "+VratSpravnyEnemyies(castKTestu)+" OUT OF "+(engineEnemy.enemy.Count-pocetZabitych).ToString();}
			break;
			
		case UkolMise.ZabijMirenou:
			if(pouzeTest)
			{}
			else
			{
				// This goal has no prediction step.
				testJe=ZabijSPromennou(pocetZabitychMirenou);
			}
			
			if(pocetPotrebnychZabiti>0)
			{
				castKTestu=pocetPotrebnychZabiti-pocetZabitychMirenou;
				{textUkoluMise="KILL "+castKTestu.ToString()+" "+VratSpravnyEnemyies(castKTestu)+
					" WITH CONTROLED FIRE "+" | REMAINING: "+(engineEnemy.enemy.Count-pocetZabitych).ToString();}
			}
			else
			{
				textUkoluMise="KILL ALL ENEMIES WITH CONTROLED FIRE "+pocetZabitychMirenou.ToString()+"/"+engineEnemy.enemy.Count.ToString();
			}
			
			if(testJe==1)
			{return true;}
			break;
			
		case UkolMise.ZabijsNadechem:
			if(pouzeTest)
			{
				// It predicts when one more held-breath kill would meet the quota or cover all
				// enemies, and only while the breath is held.
				if((pocetPotrebnychZabiti==pocetZabitychSnadechem+1) || (engineEnemy.enemy.Count==pocetZabitychSnadechem+1))
				{
					if(mireni.zamirenyTag=="EnemyTarget" && nadech.dechZadrzen)	
					{
						Enemy jakyEnemyZamirenej=mireni.zamirenyGameObject.GetComponent<EnemyTarget>().enemy;
						if(!jakyEnemyZamirenej.zapocitan)
						{
							budeKonecHry=true;
							print("Bude konec");
							return true;
						}	
					}
				}
			}
			else
			{
				testJe=ZabijSPromennou(pocetZabitychSnadechem);
			}
			{
				if(pocetPotrebnychZabiti>0)
				{
					castKTestu=pocetPotrebnychZabiti-pocetZabitychSnadechem;
					textUkoluMise="SHOOT "+castKTestu.ToString()+" "+VratSpravnyEnemyies(castKTestu)+
						" WITH HELD BREATH "+" | REMAINING: "+(engineEnemy.enemy.Count-pocetZabitych).ToString();
				}
				else
				{
					textUkoluMise="KILL ALL ENEMIES WITH HELD BREATH "+pocetZabitychSnadechem.ToString()+"/"+engineEnemy.enemy.Count.ToString();
				}
			}
			if(testJe==1)
			{return true;}
			break;
		case UkolMise.ZabijHeadshotem:
			if(pouzeTest)
			{
				// `TestKoncetiny` returns 1 on a predicted finish and -1 otherwise; 1 makes this
				// method return true.
				testJe=TestKoncetiny(pocetZabitychHeadshotem,EnemyTarget.CastTela.Hlava);
			}
			else
			{
				testJe=ZabijSPromennou(pocetZabitychHeadshotem);
			}
			if(pocetPotrebnychZabiti>0)
			{
				castKTestu=pocetPotrebnychZabiti-pocetZabitychHeadshotem;
				textUkoluMise="HEADSHOT "+castKTestu.ToString()+" "+VratSpravnyEnemyies(castKTestu)+
					" | REMAINING: "+(engineEnemy.enemy.Count-pocetZabitych).ToString();
			}
			else
			{
				textUkoluMise="SHOOT ALL ENEMIES WITH HEADSHOT "+pocetZabitychHeadshotem.ToString()+"/"+engineEnemy.enemy.Count.ToString();
			}
			if(testJe==1)
			{return true;}
			break;
			
		case UkolMise.ZabijLimb:
			if(pouzeTest)
			{
				// An arm hit is tried first, then a leg hit.
				testJe=TestKoncetiny(pocetZabitychLimb,EnemyTarget.CastTela.Ruka);

				if(testJe!=1)
				{
					testJe=TestKoncetiny(pocetZabitychLimb,EnemyTarget.CastTela.Noha);
				}
			}
			else
			{
				testJe=ZabijSPromennou(pocetZabitychLimb);
			}
			if(pocetPotrebnychZabiti>0)
			{
				castKTestu=pocetPotrebnychZabiti-pocetZabitychLimb;
				textUkoluMise="SHOOT "+castKTestu.ToString()+" "+VratSpravnyEnemyies(castKTestu)+" TO LIMB "+
					" | REMAINING: "+(engineEnemy.enemy.Count-pocetZabitych).ToString();
			}
			else
			{
				textUkoluMise="SHOOT ALL ENEMIES TO LIMB "+pocetZabitychLimb.ToString()+"/"+engineEnemy.enemy.Count.ToString();
			}
			
			if(testJe==1)
			{return true;}
			break;

		case UkolMise.ZabijBody:
			if(pouzeTest)
			{
				testJe=TestKoncetiny(pocetZabitychBody,EnemyTarget.CastTela.Telo);
			}
			else
			{
				testJe=ZabijSPromennou(pocetZabitychBody);
			}
			if(pocetPotrebnychZabiti>0)
			{
				castKTestu=pocetPotrebnychZabiti-pocetZabitychBody;
				textUkoluMise="SHOOT "+castKTestu.ToString()+" "+VratSpravnyEnemyies(castKTestu)+" TO BODY "+
					" | REMAINING: "+(engineEnemy.enemy.Count-pocetZabitych).ToString();
			}
			else
			{
				textUkoluMise="SHOOT ALL ENEMIES TO BODY "+pocetZabitychBody.ToString()+"/"+engineEnemy.enemy.Count.ToString();
			}

			if(testJe==1)
			{return true;}
			break;
		}

		if(miseOmezenaCasem)
		{
			// E.g. 65 seconds left prefixes "01:05 ".
			textUkoluMise=PreformatujCas(casNaMisi)+" "+textUkoluMise;
		}
		
		ingameUI.ukolMiseText.text=textUkoluMise;
		return false;
	}                                                                                       
	
	/// <summary>
	/// Shared prediction for hit-zone goals. The parameter is the goal's counter and hides the
	/// field of the same name. It fires when one more qualifying kill meets the quota or equals the
	/// enemy count and the aimed zone matches.
	/// </summary>
	int TestKoncetiny(int pocetZabitych, EnemyTarget.CastTela castTela)
	{
		if((pocetPotrebnychZabiti==pocetZabitych+1) || (engineEnemy.enemy.Count==pocetZabitych+1))
		{
			if(mireni.zamirenyTag=="EnemyTarget")     
			{
				EnemyTarget jakyEnemyTarget=mireni.zamirenyGameObject.GetComponent<EnemyTarget>();
				Enemy jakyEnemyZamirenej=jakyEnemyTarget.enemy;
				if((castTela==jakyEnemyTarget.castTela)&& !jakyEnemyZamirenej.zapocitan)
				{
					budeKonecHry=true;
					print("Bude konec");
					return 1;
				}	
			}
		}
		return -1;
	}
	
	/// <summary>
	/// `promenna` is the goal-specific counter. With a quota: reaching it wins; all enemies dead
	/// loses; fewer left alive than still needed loses. E.g. 5 enemies, quota 3, counter 1 and 4
	/// dead leaves 1 &lt; 2, a loss. Without a quota: the counter equalling the enemy count wins,
	/// and any kill outside the goal (total above counter) loses.
	/// </summary>
	int ZabijSPromennou(int promenna)
	{
		if(pocetPotrebnychZabiti>0)
		{
			if(pocetPotrebnychZabiti==promenna)       //pokud se zabilo, co se mělo, skonči misi
			{
				budeKonecHry=true;
				KonecHry(true);
				return 1;
			}
			else if(pocetZabitych==engineEnemy.enemy.Count)	//pokud se zabili vsichni a nesplnil se ukol, skonci misi
			{
				budeKonecHry=true;
				KonecHry(false);
				return 1;
			}
			else if((engineEnemy.enemy.Count-pocetZabitych)<(pocetPotrebnychZabiti-promenna))	//pokud nezbyv dostatek enemych ke splneni, skonci mise
			{
				budeKonecHry=true;
				KonecHry(false);
				return 1;
			}
		}
		else
		{
			if(engineEnemy.enemy.Count==promenna)      //testuj na vsechny nezavisle na poctu potrebnych zabiti
			{
				budeKonecHry=true;
				KonecHry(true);
				return 1;
			}
			else if(pocetZabitych>promenna)
			{
				budeKonecHry=true;
				KonecHry(false);
				return 1;
			}

		}
		return -1;
	}
	
	string VratSpravnyEnemyies(int pocet)
	{
		// Counts of 0 or below also get the singular word.
		if(pocet<=1)
		{return "ENEMY";}
		else
		{return "ENEMIES";}
		
	}
	
	string PreformatujCas(float cas)
	{
		// E.g. 125.7 seconds gives 2 minutes and 5 seconds, formatted "02:05".
		int minuty=(int)(cas/60f);
		int sekundy=(int)(cas%60f);
		
		return string.Format("{0:00}:{1:00}", minuty, sekundy);
	}
	
	void KonecHry(bool miseSplnena, bool ukonciOkamzite)
	{
		// Every call stops the polling, but only the first call starts the results; later calls,
		// even with another outcome, are ignored.
		CancelInvoke ("TestujMisiInvoke");
		if(!konecHryVolan)
		{
			konecHryVolan=true;
			StartCoroutine(KonecHryCekej(miseSplnena,ukonciOkamzite));	
		}
	}

	/// <summary>
	/// The public ending waits 2.2 seconds before showing results.
	/// </summary>
	public void KonecHry(bool miseSplnena)
	{
		KonecHry (miseSplnena, false);
	}
	

	
	IEnumerator KonecHryCekej(bool miseSplnena, bool ukonciOkamzite)
	{
		if(ukonciOkamzite==true)
		{
			yield return new WaitForSeconds(0f);
		}
		else
		{
			// `WaitForSeconds` uses scaled time, which is still running here because `timeScale`
			// is set to 0 only afterwards.
			yield return new WaitForSeconds(2.2f);	
		}
	
		ingameUI.scopePanel.SetActive(false);
		ingameUI.scopeImage.SetActive(false);
		
		MissionManager missionManager=GameObject.FindWithTag("MissionManager").GetComponent<MissionManager>();
		Time.timeScale=0;
		
		// `PlayerPrefs.GetInt` returns 0 for a missing key, so a fresh install counts as tutorial
		// mode.
		if(Tutorial()==true)
		{
			ingameUI.tutorialPanel.SetActive(true);
			
			if(miseSplnena==true)
			{
				ingameUI.tutorialUspesny.SetActive(true);
				ingameUI.textTutorialTlacitko.text="CONTINUE";
				
				// Success advances the tutorial. Passing the last one stores -1, which ends
				// tutorial mode, and clears the current mission.
				int tutorialIndex=PlayerPrefs.GetInt("tutorialIndex");
				tutorialIndex++;
				PlayerPrefs.SetInt("tutorialIndex",tutorialIndex);
				if(tutorialIndex>=missionManager.miseTutorialy.Count)		//ukonci tutorial
				{
					PlayerPrefs.SetInt("tutorialIndex",-1);
					missionManager.miseAktualni=null;
				}
				else
				{
					missionManager.miseAktualni=missionManager.miseTutorialy[tutorialIndex];
				}
				
			}
			else
			{
				ingameUI.tutorialNeuspesny.SetActive(true);
				ingameUI.textTutorialTlacitko.text="TRY AGAIN";
			}
			ingameUI.tutorialPopisek.text=enginePopisky.PopisekMiseKonec(miseSplnena);
			
		}
		else
		{
			if(PlayerPrefs.GetInt("everyplay")==1)
			{
				ingameUI.everyplayButton.SetActive(true);
			}
			
			ingameUI.everyplayManager.Pauza();
			
			ingameUI.misePanel.SetActive(true);

			int hlava=Random.Range(0,ingameUI.imageHlavy.Length);
			ingameUI.imageObtiznost.texture=ingameUI.imageHlavy[hlava];
			ingameUI.misePocty.text=pocetZabitychHeadshotem+"x\n"+pocetZabitychLimb+"x\n"+pocetZabitychBody+"x";
			ingameUI.miseBody.text="+"+(pocetZabitychHeadshotem*body.bodyHead)+"\n"+
				"+"+(pocetZabitychLimb*body.bodyLimb)+"\n"+
				"+"+(pocetZabitychBody*body.bodyBody);

			// Hit-zone points are added to stored currency whether or not the mission succeeded.
			int menaNormalni=EncryptedPlayerPrefs.GetInt("menaNormalni")+(pocetZabitychHeadshotem*body.bodyHead)+(pocetZabitychLimb*body.bodyLimb)+(pocetZabitychBody*body.bodyBody);
			int menaGold=EncryptedPlayerPrefs.GetInt("menaGold");
			int support=(int)EncryptedPlayerPrefs.GetFloat("support");

			EncryptedPlayerPrefs.SetInt("pocetZabitychHeadshotem",EncryptedPlayerPrefs.GetInt("pocetZabitychHeadshotem")+pocetZabitychHeadshotem);

			// Without the extra-reward flag, gold and helicopter rewards become 0, and each reward
			// of 0 hides its bonus label.
			if(!missionManager.extraReward)
			{
				rewardGold=0;
				rewardVrtulnik=0;
			}
			if(rewardNormal==0)
			{
				ingameUI.miseBonusy[0].gameObject.SetActive(false);
			}
			if(rewardGold==0)
			{
				ingameUI.miseBonusy[1].gameObject.SetActive(false);
			}
			if(rewardVrtulnik==0)
			{
				ingameUI.miseBonusy[2].gameObject.SetActive(false);
			}

			if(miseSplnena==true)
			{
				ingameUI.miseUspesny.SetActive(true);
				ingameUI.miseBonusy[0].text="+"+(rewardNormal);
				ingameUI.miseBonusy[1].text="+"+(rewardGold);
				ingameUI.miseBonusy[2].text="+"+(rewardVrtulnik);
				
				menaNormalni+=rewardNormal;
				menaGold+=rewardGold;
				support+=rewardVrtulnik;
				
				// The mission's object name is stored as its completed flag.
				EncryptedPlayerPrefs.SetInt(missionManager.miseAktualni.name, 1);
				EncryptedPlayerPrefs.SetInt("pocetSplnenychMisi",EncryptedPlayerPrefs.GetInt("pocetSplnenychMisi")+1);
			}
			else
			{
				ingameUI.miseNeuspesny.SetActive(true);
			}
			
			ingameUI.miseTotal[0].text=(menaNormalni).ToString();
			ingameUI.miseTotal[1].text=(menaGold).ToString();
			ingameUI.miseTotal[2].text=support.ToString();
			
			EncryptedPlayerPrefs.SetInt("menaNormalni",menaNormalni);
			EncryptedPlayerPrefs.SetInt("menaGold",menaGold);
			// `support` is handled as an int but stored as a float.
			EncryptedPlayerPrefs.SetFloat("support",support);
			
			ingameUI.misePopisek.text=enginePopisky.PopisekMiseKonec(miseSplnena);
		}	
	}
	
	
	bool Tutorial()
	{
		// -1 marks the tutorial sequence as finished.
		if(PlayerPrefs.GetInt("tutorialIndex")==-1)
		{return false;}
		else
		{return true;}
	}


}
