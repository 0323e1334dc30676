/*
 * Places enemies at spawn points and, on a timer, sets one listed enemy to peek or attack.
 * SpawnujEnemaky receives the spawn array from outside and reads the mission task from the Engine
 * on the same object. Start sets the attack chance from the saved mission count and starts the
 * repeating NastavChovani, which only acts while the player's Ovladani allows camera control.
 */
using UnityEngine;
using System.Collections.Generic;

public class EngineEnemy : MonoBehaviour {

	/// <summary>
	/// Requested spawn count; zero or more than the array length means every spawn point.
	/// </summary>
	public int pocetSpawnu;				// pocet vytvorenych enemaku
	public int extraSpawny = 0;			// maximalni pocet navic spawnu
	public float jakCastoMenimChovani;	// jak casto enemaci menu chovani (v sek)

	public float jakDlouhoTrvaUtok = 15f;	// jak dlouho trva utok enemaka na hrace
	public float jakCastoUbiraZivoty = 2f;	// jak casto ubira hraci zivoty

	public int kolikUbiraZivotu = 10;		// kolik enemak uberu hraci zivotu

	public float dalsiChovaniMin = 4f;		// po jaky dlouhe dobe (min) se spusti dalsi chovani
	public float dalsiChovaniMax = 8f;

	public float jakDlouhoVykukuje = 5f;	// jak dlouho bude enemak vykukovat

	public float jakDlouhoDetekujiEnemyho = 2f;		// doba, po kterou je drzena detekce enemyho

	public bool detekceTypZustava = true;	// detekovany typ enemyho je trvale detekovan
	public bool detekceAditivni;			// detekovany enemy se neprepise na nove spottovaneho enemyho

	[HideInInspector]
	public List<Enemy> enemy = new List<Enemy>();
	
	private float sanceNaVykouknuti = 100f;
	private float sanceNaUtok;

	private Ovladani ovladani;
	
	public void SpawnujEnemaky(EnemySpawn[] enemySpawn) {

		Engine eng = GetComponent<Engine>();

		// The roll overwrites the field, e.g. 3 becomes one of 0 to 3 (integer Range excludes the
		// top), and that value is added to pocetSpawnu.
		if(extraSpawny>0) {
			extraSpawny = Random.Range(0,extraSpawny+1);
			pocetSpawnu += extraSpawny;
			print(extraSpawny+" extra spawny");
		}
		
		// spawny nemuzou byt nastavene vice, nez je pocet momentalne dostupnych spawnu
		if(pocetSpawnu>enemySpawn.Length || pocetSpawnu==0) {
			pocetSpawnu = enemySpawn.Length;
		}

		int limitZkusebnosti = 0;
		bool  spawnVytvorenStrategicky = false;

		// vytvarej enemiky strategicky
		if(eng.ukolMise==Engine.UkolMise.ZabijPoporade) {
			// In-order missions instance every spawn that RozmistiTypyNahodne gave a type (not BezTypu) and ignore pocetSpawnu.
			foreach(EnemySpawn s in enemySpawn) {
				if(s.typEnemy!=Enemy.TypEnemy.BezTypu) {					
					s.InstacujEnemaka();
				}
			}
		}
		// vytvarej enemiky neplanovane
		else {

			while(pocetSpawnu>0) {			

				// vytvoreny jen jeden dulezity enemy na strategickem spawnu
				if(!spawnVytvorenStrategicky) {

					if(eng.ukolMise==Engine.UkolMise.NajdiKonkretnihoEnemyho || 
						eng.ukolMise==Engine.UkolMise.ZabijKonkretnihoEnemyho) {
						
						foreach(EnemySpawn s in enemySpawn) {

							if(s.typEnemy==eng.typEnemyho) {									
								s.InstacujEnemaka();	
								pocetSpawnu--;
								spawnVytvorenStrategicky = true;	
								print("Nechavam");					
								break;
							}
						}					
					}
				}

				// vystup ze smycky
				if(pocetSpawnu==0) {
					break;
				}

				// nahodny spawny pro enemaky
				int r = Random.Range(0,enemySpawn.Length);

				// Random picks repeat until enough unused spawns are hit; the million-try cap ends
				// the loop when pocetSpawnu exceeds the spawns still usable.
				if(enemySpawn[r].spawnPouzity==false) {
					enemySpawn[r].InstacujEnemaka();
					pocetSpawnu--;
				}

				limitZkusebnosti++;
				if(limitZkusebnosti>1000000) {
					print("Nebyla nalezena pozice: "+Application.loadedLevelName);
					break;
				}
			}
		}
	}
	
	// Use this for initialization
	void Start () {

		ZmenUtokPodleMisi();

		if(jakCastoMenimChovani>0) {
			InvokeRepeating("NastavChovani",jakCastoMenimChovani,jakCastoMenimChovani);
		}

		ovladani = GameObject.FindWithTag("Player").GetComponent<Ovladani>();
	}

	private void ZmenUtokPodleMisi() {

		// Every four completed missions add one point of attack chance, capped at 15: 30 missions
		// give 7, 60 or more give 15.
		int s = (int) ( EncryptedPlayerPrefs.GetInt("pocetSplnenychMisi") * 0.25f );
		s = Mathf.Clamp(s,0,15);
		sanceNaUtok = s;

		print("Sance na utok je: "+s);
	}
	
	private void NastavChovani () {

		if(ovladani.muzuOvladatKameru) {
		
			int r = -1; // nahodne cislo enemak na zmenu chovani

			int limitZkusebnosti = 0;

			// Draws at most enemy.Count*10 indices looking for one with muzuNastavitChovani; after
			// that r is -1 and nothing changes, e.g. 5 enemies get 50 tries.
			do {
				r = Random.Range(0,enemy.Count);
				limitZkusebnosti++;

				if(limitZkusebnosti>enemy.Count*10) {
					r = -1;
					break;
				}
			}
			while(!enemy[r].muzuNastavitChovani);

			if(r!=-1) {

				// Peeking weighs 100 against the attack weight, so with sanceNaUtok 7 an attack is
				// chosen about 7 times in 107.
				float a = Random.Range(0,sanceNaVykouknuti+sanceNaUtok);

				if(a>=0 && a<sanceNaVykouknuti) {
					enemy[r].vykukuj = true;
					print("Enemy bude koukat");
				}
				else if(a>=sanceNaVykouknuti && a<(sanceNaVykouknuti+sanceNaUtok)) {
					enemy[r].utoc = true;
					print("Enemy bude utocit");
				} 
			}
		} // if(ovladani.*)
	} // NastavChovani
}
