using UnityEngine;
using System.Collections.Generic;

//This class holds all product information details
//Also remember to set product names in Google Play exactly the same as in allSkus

public class InAppPurchaseManager : MonoBehaviour  {

	/// <summary>
	/// Holds the SKU details from the last successful inventory query; it stays null until a query
	/// succeeds.
	/// </summary>
	public static List<GoogleSkuInfo> storeProducts;
	public static string pricesArrayKey="pricesArrayKey";

	//Please, don't change order of the products!
	//apply all the new changes in play market before publish
	//noads			0
	//30000			1
	//60000			2
	//90000			3
	//150000		4
	//300000		5
	//unlock levels	6
	//unlock trains	7

	public static string[] allSkus = new string[] { 
		"com.freegames.traindriver.noads",
		"com.freegames.traindriver.30kcoins",
		"com.freegames.traindriver.60kcoins",
		"com.freegames.traindriver.90kcoins",
		"com.freegames.traindriver.150kcoins",
		"com.freegames.traindriver.300kcoins",
		"com.freegames.traindriver.unlockalllevels",
		"com.freegames.traindriver.unlockalltrains"

	};

	public static List<string> prices = new List<string>();

	void Start () {


		//store prices in array
		string [] prices = new string[3];
		prices[0]="1";
		prices[1]="2";
		prices[2]="3";


		// The local array hides the static prices field, so these values go only to PlayerPrefs
		// under pricesArrayKey.
		PlayerPrefsX.SetStringArray(pricesArrayKey, prices); // Save all data

		string key = "your public key from the Android developer portal here";
		key="YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		GoogleIAB.init(key);
		
		//Event Handlers are fired when billing is supported or not
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;

		//Event Handlers are attached when purchase is succeed or failed
		//a bought product is consumed, and granted when the consume succeeds
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		
		//query of items you bought is succeed or failed
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		
		//when purchase of item or product is consumed.
		//After consume you can purchase items again
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
		
		
		// Invoke looks the method up by name, so renaming initQueryInventory without updating this
		// string means the delayed query never runs.
		Invoke("initQueryInventory", 5.0f);
	}

	/// <summary>
	/// These are static events, so unsubscribing here stops a disabled or destroyed manager from
	/// still receiving billing callbacks.
	/// </summary>
	void OnDisable () {
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}

	//starts checking of owned items after 5 second after init delay
	void initQueryInventory(){
		GoogleIAB.queryInventory(allSkus);
	}
	
	private void billingSupportedEvent() {
		Debug.Log("Trenvo billingSupportedEvent");
	}
	private void billingNotSupportedEvent( string error ) {
		Debug.Log( "Trenvo billingNotSupportedEvent: " + error );
	}
	
	private void purchaseSucceededEvent( GooglePurchase purchase ) {

		Debug.Log("Trenvo purchased Item="+purchase.productId);

		//granted once, when the consume succeeds (consumePurchaseSucceededEvent)
		GoogleIAB.consumeProduct(purchase.productId);
	}
	private void purchaseFailedEvent( string error, int response ) {
		Debug.Log( "purchaseFailedEvent: " + error + ", response: " + response );

		// Re-querying after a failure lets an item that is owned but not yet consumed be found,
		// consumed and granted.
		GoogleIAB.queryInventory(allSkus);
	}
	
	
	private void queryInventoryFailedEvent( string error ){
		
	}
	
	private void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus ) {
		

		storeProducts = skus;

		// Every owned SKU, including no-ads and the unlocks, is consumed here. The reward is
		// granted only in consumePurchaseSucceededEvent, which also covers purchases whose earlier
		// consume did not finish.
		foreach(GooglePurchase purchase in purchases){
			Debug.Log("Trenvo found owned Item Warning..###"+purchase.productId);

			GoogleIAB.consumeProduct(purchase.productId);
		}

		//Setup prices for the items
		foreach(GoogleSkuInfo skuInfo in skus){
			// Prices are stored per product id, for example under
			// "com.freegames.traindriver.30kcoins", so the UI can read each price by its SKU.
			PlayerPrefs.SetString(skuInfo.productId,skuInfo.price);
			Debug.Log("-- Found items prices "+PlayerPrefs.GetString(skuInfo.productId)+" "+skuInfo.productId);
		}

 		
	}
	
	private void consumePurchaseSucceededEvent( GooglePurchase purchase ) {

		Debug.Log("Trenvo purchased Item="+purchase.productId);
		
		// Rewards are matched by position in allSkus, so reordering that array changes which
		// reward each product grants.
		if(purchase.productId==allSkus[0]){
			//No ads product bought
			PlayerPrefs.SetString(gameConfigs.NoAdsDone,"true");
			
		}else if(purchase.productId==allSkus[1]){
			//30000 in game money product bought
			int moneyVal=PlayerPrefs.GetInt("TotalMoney");
			// Adds to the saved total, for example 1000 + 30000 = 31000.
			PlayerPrefs.SetInt("TotalMoney",moneyVal+30000);
			
		}else if(purchase.productId==allSkus[2]){
			//60000 in game money product bought
			int moneyVal=PlayerPrefs.GetInt("TotalMoney");
			PlayerPrefs.SetInt("TotalMoney",moneyVal+60000);
			
		}else if(purchase.productId==allSkus[3]){
			//90000 in game money product bought
			int moneyVal=PlayerPrefs.GetInt("TotalMoney");
			PlayerPrefs.SetInt("TotalMoney",moneyVal+90000);
			
		}else if(purchase.productId==allSkus[4]){
			//150000 in game money product bought
			int moneyVal=PlayerPrefs.GetInt("TotalMoney");
			PlayerPrefs.SetInt("TotalMoney",moneyVal+150000);
			
		}else if(purchase.productId==allSkus[5]){
			//300000 in game money product bought
			int moneyVal=PlayerPrefs.GetInt("TotalMoney");
			PlayerPrefs.SetInt("TotalMoney",moneyVal+300000);
			
		}else if(purchase.productId==allSkus[6]){
			//unlock all levels product bought
			PlayerPrefs.SetInt("unlockLevels",10);
			
		}else if(purchase.productId==allSkus[7]){
			//unlock all trains product bought
			PlayerPrefs.SetInt("train1",1);
			// Sets all eight train keys, train1 through train8, to 1.
			PlayerPrefs.SetInt("train2",1);
			PlayerPrefs.SetInt("train3",1);
			PlayerPrefs.SetInt("train4",1);
			PlayerPrefs.SetInt("train5",1);
			PlayerPrefs.SetInt("train6",1);
			PlayerPrefs.SetInt("train7",1);
			PlayerPrefs.SetInt("train8",1);
		}else{
			//Consume product if you actually need it to rebuy. 
			//SO RUN CONSUME PRODUCT
			GoogleIAB.consumeProduct(purchase.productId);
		}
		
		
		
	}
	/// <summary>
	/// Nothing is granted on failure. The purchase stays owned, so a later inventory query finds it
	/// and tries the consume again.
	/// </summary>
	private void consumePurchaseFailedEvent( string error ) {
		Debug.Log( "consumePurchaseFailedEvent: " + error );
	}
}
