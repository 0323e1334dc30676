/*
 * Acts as a hit zone on a soldier's body and tags itself EnemyTarget in Awake. When shot,
 * ZabijEnemyhoTarget uses the ustrel and rozstrel flags to choose dismemberment or a plain blood
 * effect, then ragdolls the soldier. Only on the first counted kill does it score the zone and
 * raise the matching counter. ZabijEnemyho holds the shared kill bookkeeping, which
 * Enemy.ZabijLeteckym also uses.
 */
using UnityEngine;

public class EnemyTarget : MonoBehaviour {
	
	public bool ustrel;
	public bool rozstrel;
	public Enemy enemy;
	public enum CastTela{
		Hlava,
		Telo,
		Ruka,
		Noha
	}
	public CastTela castTela;
	
	
	void Awake () {
		//Pro rozpoznani kladive, Zamireno tag
		tag = "EnemyTarget";
	}
	
	public void ZabijEnemyhoTarget(){
		// With both flags set, RozctvrtPostavu keeps one of them at random.
		if (ustrel && rozstrel){
			enemy.ragdollPrepinac.RozctvrtPostavu(enemy.mireni.zamirenyRB, true, true);
		}
		else if (rozstrel){
			enemy.ragdollPrepinac.RozctvrtPostavu(enemy.mireni.zamirenyRB, true, false);
		}
		else if (ustrel){
			enemy.ragdollPrepinac.RozctvrtPostavu(enemy.mireni.zamirenyRB, false, true);
		}
		else{
			enemy.ragdollPrepinac.PrskniKrev(false, false);
		}
		enemy.ragdollPrepinac.Ragdoll(true);
		// zapocitan stops a soldier from being scored twice when several of its zones are hit.
		if (enemy.zapocitan==false){
			switch(castTela){
				case CastTela.Hlava:
					ZabijEnemyho();
					enemy.ovladani.guiZasahIkonka.ZobrazIkonkuZasahu(GUIZasahIkonka.TypZasahIkonka.Lebka, "HEADSHOT", enemy.body.bodyHead);
					enemy.engine.pocetZabitychHeadshotem++;
					break;
				case CastTela.Telo:
					ZabijEnemyho();
					enemy.ovladani.guiZasahIkonka.ZobrazIkonkuZasahu(GUIZasahIkonka.TypZasahIkonka.Lebka, "BODY", enemy.body.bodyBody);
					enemy.engine.pocetZabitychBody++;
					break;
				case CastTela.Ruka:
				// Arm and leg hits share the limb score.
				case CastTela.Noha:
					ZabijEnemyho();
					enemy.ovladani.guiZasahIkonka.ZobrazIkonkuZasahu(GUIZasahIkonka.TypZasahIkonka.Lebka, "LIMB", enemy.body.bodyLimb);
					enemy.engine.pocetZabitychLimb++;
					break;
			}
		}
	}
	
	public void ZabijEnemyho(){
		enemy.zapocitan = true;
		enemy.muzuNastavitChovani = false;
		if(enemy.nadech.dechZadrzen==true){
			enemy.engine.pocetZabitychSnadechem++;
			print ("Zabit s nadechem");
		}
		if (enemy.instancovanaDetekceIkonka!=null){
			Destroy(enemy.instancovanaDetekceIkonka.gameObject);
		}
		enemy.engine.jakyVojakZabit=enemy.typEnemy;
		enemy.engineZabijeniVrade.ZacniNovyOdpocet();
		enemy.engine.pocetZabitych++;
		EncryptedPlayerPrefs.SetInt("pocetZabitych", EncryptedPlayerPrefs.GetInt("pocetZabitych")+1);
		if (enemy.instancovanaIkonkaVarovani!=null){
			Destroy(enemy.instancovanaIkonkaVarovani.gameObject);
		}
		enemy.ZrusVsechnyInvoky();
		enemy.zbranConstrain.drziZbran = false;
		enemy.au.Stop();
	}
}
