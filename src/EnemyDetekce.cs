/*
 * Runs a per-frame detection timer for one enemy while the player's straight aim rests on this
 * object's root. The timer fills a detection icon on the scope panel, and once it reaches
 * `jakDlouhoDetekujiEnemyho` the enemy's type is shown and written to `engine.jakyVojakDetekovan`.
 * When the aim leaves, progress and the icon are dropped unless `detekceAditivni` keeps unfinished
 * progress or `detekceTypZustava` keeps a finished detection. Enemies with type `BezTypu` or
 * already counted are ignored.
 */
using UnityEngine;

public class EnemyDetekce : MonoBehaviour 
{
	public Enemy enemy;
	private float pocitadloDetekceEnemy;
	private bool enemyDetekovan;

	private Transform tr;
	private Transform rootTr;

	void Awake()
	{
		tr=transform;
		rootTr=tr.root;
	}

	void Update()
	{
		ZobrazIkonkuDetekce();
	}

	void ZobrazIkonkuDetekce()
	{
		if(enemy.typEnemy!=Enemy.TypEnemy.BezTypu && !enemy.zapocitan)
		{
			if(enemy.mireni.zamirenyRootRovneho==rootTr)
			{
				// The icon is created once and shared through the enemy, so later frames only
				// update it.
				if(enemy.instancovanaDetekceIkonka==null)
				{
					enemy.instancovanaDetekceIkonka=Instantiate(enemy.mireni.detekceIkonka) as Transform;
					enemy.instancovanaDetekceIkonka.SetParent(enemy.ingameui.scopePanel.transform);
					enemy.instancovanaDetekceIkonka.GetComponent<GUISledujObjekt>().sledovanyObjekt=enemy.poziceDetekceIkonky;
					enemy.guiUkazatelDetekceIkonka=enemy.instancovanaDetekceIkonka.GetComponent<GUIDetekceIkonka>();
				}
				
				if(!enemyDetekovan)
				{
					// The check runs before the increment, so detection lands one frame after the
					// counter is full. With a 2-second limit and 0.5-second frames, the fill goes
					// 0.25, 0.5, 0.75, 1, and the fifth frame sees 2>=2.
					if(pocitadloDetekceEnemy>=enemy.jakDlouhoDetekujiEnemyho)
					{
						enemyDetekovan=true;
						enemy.guiUkazatelDetekceIkonka.ZobrazTypEnemyho(enemy.typEnemy);
						enemy.engine.jakyVojakDetekovan=enemy.typEnemy;
					}

					pocitadloDetekceEnemy+=Time.deltaTime;
					// The clamp keeps the fill ratio at 1 or below.
					pocitadloDetekceEnemy=Mathf.Clamp(pocitadloDetekceEnemy,0,enemy.jakDlouhoDetekujiEnemyho);
					enemy.guiUkazatelDetekceIkonka.ukazatelDetekce.fillAmount=pocitadloDetekceEnemy/enemy.jakDlouhoDetekujiEnemyho;
				}

				VarovnaIkonka(false);
				if(enemy.guiUkazatelDetekceIkonka!=null)
				{
					enemy.guiUkazatelDetekceIkonka.ZobrazIkonku(true);
				}
			}
			else
			{
				if(enemy.instancovanaDetekceIkonka!=null)
				{
					// `&&` binds tighter than `||`, so either kept case skips the reset.
					if(!enemyDetekovan && enemy.detekceAditivni || enemyDetekovan && enemy.detekceTypZustava)
					{}
					else
					{
						pocitadloDetekceEnemy=0;
						enemyDetekovan=false;
						enemy.instancovanaDetekceIkonka=null;
						enemy.guiUkazatelDetekceIkonka.ZnicIkonku();
					}

	
					VarovnaIkonka(true);
					if(enemy.guiUkazatelDetekceIkonka!=null && enemy.instancovanaIkonkaVarovani!=null)
					{
						enemy.guiUkazatelDetekceIkonka.ZobrazIkonku(false);
					}
				}
			}
		}
	}
	
	void VarovnaIkonka(bool zobraz)
	{
		if(enemy.instancovanaIkonkaVarovani!=null)
		{
			enemy.instancovanaIkonkaVarovani.gameObject.SetActive(zobraz);
		}
	}

}
