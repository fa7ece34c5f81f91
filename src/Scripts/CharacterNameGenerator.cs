using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds random names from six in-memory lists. InitialiseNameData must run before any Get method.
/// Every list a call reaches must hold at least one entry, since Random.Range(0, 0) returns 0 and
/// indexing an empty list throws.
/// </summary>
public class CharacterNameGenerator : MonoBehaviour {
	
	//A script for generating the name of a random character

	//Script reference for the game data script.
	public GameDataScript gameDataScript;

	//Various lists to store all name strings in.
	public List<string> genericMaleFirstNames;
	/// <summary>
	/// All six lists are public, but each Initialise method replaces its list with a new instance.
	/// Entries set in the inspector are therefore discarded once initialisation runs.
	/// </summary>
	public List<string> genericFemaleFirstNames;
	public List<string> genericSecondNames;
	public List<string> italianMaleFirstNames;
	public List<string> italianFemaleFirstNames;
	public List<string> italianSecondNames;

	//START FUNCTIONS---------------------------------------------------------------------------------------

	//A method that gives each member in a list of gang members a name.
	public void GiveGangMemberListNames(List<CharacterContainer> gangMembersToNameIn) {

		//Goes through the given list, and give each member a name.
		for (int i = 0; i < gangMembersToNameIn.Count; i++) {

		}
	}

	//A method that will return a random name based on the gender and gang id of the character.
	public string GetName(int genderIn, int gangIdIn) {

		//The string to return.
		string nameStringToReturn = string.Empty;

		//Checks the gender to get the first name.
		if (genderIn == 0) { //Male
			// Only gender 0 takes the male path; every other value, including negatives, gets a
			// female first name.
			nameStringToReturn = nameStringToReturn + GetMaleFirstName (gangIdIn);
		} else { //Female
			// The first-name methods end their result with a space, so appending the second name
			// gives "First Second". For example, gender 0 and gang 0 can give "Marco Ricci".
			nameStringToReturn = nameStringToReturn + GetFemaleFirstName (gangIdIn);
		}

		//Gets the second name.
		nameStringToReturn = nameStringToReturn + GetSecondName (gangIdIn);

		//Returns the string to return.
		return nameStringToReturn;

	}

	//A method that returns a random male name, based off the gang ID. If the gang is neutral or of another ID, it gets a default name.
	public string GetMaleFirstName(int gangIdIn) {

		//Temp integer that holds the random position in the list we will get the name from.
		int tempRandomNumber = 0;

		//The string that we will send back.
		string stringToReturn = string.Empty;

		//Checks if the gang ID is for the italian mafia.
		if (gangIdIn == 0) { //Italian Mafia
			// Random.Range with int arguments excludes the upper bound, so the index runs from 0
			// to Count - 1 with each entry equally likely.
			tempRandomNumber = Random.Range (0, italianMaleFirstNames.Count);
			// The trailing space separates this from the second name added in GetName.
			stringToReturn = italianMaleFirstNames[tempRandomNumber] + " ";
		} 
		//Checks if the gang ID is for the Brotherhood of Steel.
		else if (gangIdIn == 1) { //Brotherhood.
			// Gang 1 uses a fixed title instead of a first name. GetSecondName still draws from
			// the generic list, giving for example "Brother Kelly".
			stringToReturn = "Brother ";
		} 
		//Otherwise we can just give the character a generic name.
		else {
			// Any gang other than 0 and 1, including negatives, falls back to the generic lists.
			tempRandomNumber = Random.Range (0, genericMaleFirstNames.Count);
			stringToReturn = genericMaleFirstNames[tempRandomNumber] + " ";
		}

		//Returns the string.
		return stringToReturn;

	}

	//A method that returns a random female name, based off the gang ID. If the gang is neutral or of another ID, it gets a default name.
	public string GetFemaleFirstName(int gangIdIn) {
		
		//Temp integer that holds the random position in the list we will get the name from.
		int tempRandomNumber = 0;
		
		//The string that we will send back.
		string stringToReturn = string.Empty;
		
		//Checks if the gang ID is for the italian mafia.
		if (gangIdIn == 0) { //Italian Mafia
			// Same selection as the male list: uniform over indices 0 to Count - 1.
			tempRandomNumber = Random.Range (0, italianFemaleFirstNames.Count);
			stringToReturn = italianFemaleFirstNames[tempRandomNumber] + " ";
		} 
		//Checks if the gang ID is for the Brotherhood of Steel.
		else if (gangIdIn == 1) { //Brotherhood.
			// Fixed title for gang 1, matching "Brother " in GetMaleFirstName.
			stringToReturn = "Sister ";
		} 
		//Otherwise we can just give the character a generic name.
		else {
			// Gangs other than 0 and 1 use the generic female list, which holds only ten entries,
			// so repeats are common.
			tempRandomNumber = Random.Range (0, genericFemaleFirstNames.Count);
			stringToReturn = genericFemaleFirstNames[tempRandomNumber] + " ";
		}
		
		//Returns the string.
		return stringToReturn;
		
	}

	//A method for getting a random second name, depending on the gang.
	public string GetSecondName(int gangIDIn) {

		//Temp integer that holds the random position in the list we will get the name from.
		int tempRandomNumber = 0;
		
		//The string that we will send back.
		string stringToReturn = string.Empty;
		
		//Checks if the gang ID is for the italian mafia.
		if (gangIDIn == 0) { //Italian Mafia
			// No trailing space here, since this is the last part of the name.
			tempRandomNumber = Random.Range (0, italianSecondNames.Count);
			stringToReturn = italianSecondNames[tempRandomNumber];
		} 
		//Otherwise we can just give the character a generic name.
		else {
			// Gang 1 has no second-name list of its own, so its members also get generic second
			// names.
			tempRandomNumber = Random.Range (0, genericSecondNames.Count);
			stringToReturn = genericSecondNames[tempRandomNumber];
		}
		
		//Returns the string.
		return stringToReturn;

	}

	//A method that initialises the name lists.
	public void InitialiseNameData() {

		//Debug message.
		Debug.Log ("CharacterNameGenerator.InitialiseNameData. Method called");

		//Calls each of the methods that initialise the name lists with each list.

		//Generic Male First Names
		InitialiseGenericMaleFirstNames ();

		//Generic Female First Names
		InitialiseGenericFemaleFirstNames ();

		//Generic Second Names
		InitialiseGenericSecondNames ();

		//Italian Mafia Male First Names
		InitialiseItalianMaleFirstNames ();

		//Italian Mafia Female First Names
		InitialiseItalianFemaleFirstNames ();

		//Italian Mafia Second Names
		InitialiseItalianSecondNames ();

	}

	//Individual methods to initialise the name lists

	//A method that initialises generic male first names.
	public void InitialiseGenericMaleFirstNames() {

		//Initialises the male first names.
		genericMaleFirstNames = new List<string>();

		//The following is a temp set of names to be replaced once the actual lists are imported from xml.
		genericMaleFirstNames.Add ("Abram");
		// A name added twice is drawn twice as often. "Anthony" and "Conor" each appear twice
		// among the seventy entries here.
		genericMaleFirstNames.Add ("Adrian");
		genericMaleFirstNames.Add ("Anton");
		genericMaleFirstNames.Add ("Anthony");
		genericMaleFirstNames.Add ("Adam");
		genericMaleFirstNames.Add ("Anthony");
		genericMaleFirstNames.Add ("Alan");
		genericMaleFirstNames.Add ("Bernard");
		genericMaleFirstNames.Add ("Barry");
		genericMaleFirstNames.Add ("Caolan");
		genericMaleFirstNames.Add ("Conor");
		genericMaleFirstNames.Add ("Chris");
		genericMaleFirstNames.Add ("Christopher");
		genericMaleFirstNames.Add ("Claude");
		genericMaleFirstNames.Add ("Collin");
		genericMaleFirstNames.Add ("Conor");
		genericMaleFirstNames.Add ("Dale");
		genericMaleFirstNames.Add ("Dan");
		genericMaleFirstNames.Add ("Daniel");
		genericMaleFirstNames.Add ("Dave");
		genericMaleFirstNames.Add ("David");
		genericMaleFirstNames.Add ("Eoin");
		genericMaleFirstNames.Add ("Etienne");
		genericMaleFirstNames.Add ("Finley");
		genericMaleFirstNames.Add ("Ian");
		genericMaleFirstNames.Add ("Ivan");
		genericMaleFirstNames.Add ("J.S.");
		genericMaleFirstNames.Add ("Jack");
		genericMaleFirstNames.Add ("James");
		genericMaleFirstNames.Add ("Jerry");
		genericMaleFirstNames.Add ("Jme");
		genericMaleFirstNames.Add ("Johnathan");
		genericMaleFirstNames.Add ("Jon");
		genericMaleFirstNames.Add ("Jonas");
		genericMaleFirstNames.Add ("Kelton");
		genericMaleFirstNames.Add ("Krzysztof");
		genericMaleFirstNames.Add ("Lailoken");
		genericMaleFirstNames.Add ("Leo");
		genericMaleFirstNames.Add ("Lake");
		genericMaleFirstNames.Add ("Mark");
		genericMaleFirstNames.Add ("Martin");
		genericMaleFirstNames.Add ("Mateo");
		genericMaleFirstNames.Add ("Matti");
		genericMaleFirstNames.Add ("Michael");
		genericMaleFirstNames.Add ("Mikael");
		genericMaleFirstNames.Add ("Nathaniel");
		genericMaleFirstNames.Add ("Ned");
		genericMaleFirstNames.Add ("Nor");
		genericMaleFirstNames.Add ("Paul");
		genericMaleFirstNames.Add ("Pearce");
		genericMaleFirstNames.Add ("Reko");
		genericMaleFirstNames.Add ("Revek");
		genericMaleFirstNames.Add ("Robert");
		genericMaleFirstNames.Add ("Robin");
		genericMaleFirstNames.Add ("Roger");
		genericMaleFirstNames.Add ("Ross");
		genericMaleFirstNames.Add ("Sam");
		genericMaleFirstNames.Add ("Sean");
		genericMaleFirstNames.Add ("Sebb");
		genericMaleFirstNames.Add ("Sergei");
		genericMaleFirstNames.Add ("Simon");
		genericMaleFirstNames.Add ("Stefan");
		genericMaleFirstNames.Add ("Steve");
		genericMaleFirstNames.Add ("Steven");
		genericMaleFirstNames.Add ("Thomas");
		genericMaleFirstNames.Add ("Tyler");
		genericMaleFirstNames.Add ("Truman");
		genericMaleFirstNames.Add ("Victor");
		genericMaleFirstNames.Add ("Wolfgang");
		genericMaleFirstNames.Add ("Yannick");
	}

	//A method that initialises generic female first names.
	public void InitialiseGenericFemaleFirstNames() {

		//Initialises the female first names.
		genericFemaleFirstNames = new List<string>();
		//The following is a temp set of names to be replaced once the actual lists are imported from xml.
		genericFemaleFirstNames.Add("Ana");
		// Ten entries, so with many female characters the same first name recurs often.
		genericFemaleFirstNames.Add("Aoife");
		genericFemaleFirstNames.Add("Cat");
		genericFemaleFirstNames.Add("Edelle");
		genericFemaleFirstNames.Add("Eve");
		genericFemaleFirstNames.Add("Lynx");
		genericFemaleFirstNames.Add("Lucy");
		genericFemaleFirstNames.Add("Moll");
		genericFemaleFirstNames.Add("Moya");
		genericFemaleFirstNames.Add("Sinead");
	}

	//A method that initialises generic second names.
	public void InitialiseGenericSecondNames() {

		//Initialises the second names.
		genericSecondNames = new List<string>();
		//The following is a temp set of names to be replaced once the actual lists are imported from xml.
		genericSecondNames.Add("Alden");
		// "Cole" appears twice, so it is twice as likely as any other of these ninety-four names.
		genericSecondNames.Add("Allen");
		genericSecondNames.Add("Ansoff");
		genericSecondNames.Add("Barton");
		genericSecondNames.Add("Bacon");
		genericSecondNames.Add("Beekers");
		genericSecondNames.Add("Binns");
		genericSecondNames.Add("Binsted");
		genericSecondNames.Add("Bell");
		genericSecondNames.Add("Bolin");
		genericSecondNames.Add("Busse");
		genericSecondNames.Add("Clark");
		genericSecondNames.Add("Cooper");
		genericSecondNames.Add("Cole");
		genericSecondNames.Add("Cannon");
		genericSecondNames.Add("Carter");
		genericSecondNames.Add("Cole");
		genericSecondNames.Add("Cullinane");
		genericSecondNames.Add("Davis");
		genericSecondNames.Add("de Boer");
		genericSecondNames.Add("Denisov");
		genericSecondNames.Add("DeStasio");
		genericSecondNames.Add("Ellis");
		genericSecondNames.Add("Fink");
		genericSecondNames.Add("Fisher");
		genericSecondNames.Add("Faust");
		genericSecondNames.Add("Fay");
		genericSecondNames.Add("Friberg");
		genericSecondNames.Add("Frisson");
		genericSecondNames.Add("Gibson");
		genericSecondNames.Add("Gallagher");
		genericSecondNames.Add("Galloway");
		genericSecondNames.Add("Gardner");
		genericSecondNames.Add("Giblin");
		genericSecondNames.Add("Glassey");
		genericSecondNames.Add("Gomez");
		genericSecondNames.Add("Goodwell");
		genericSecondNames.Add("Grigos");
		genericSecondNames.Add("Gruszka");
		genericSecondNames.Add("Harris");
		genericSecondNames.Add("Hassan");
		genericSecondNames.Add("Helgeson");
		genericSecondNames.Add("Henson");
		genericSecondNames.Add("Hirvijärvi");
		genericSecondNames.Add("Hynönen");
		genericSecondNames.Add("Irvin");
		genericSecondNames.Add("Iva");
		genericSecondNames.Add("Jackson");
		genericSecondNames.Add("Kagie");
		genericSecondNames.Add("Karlsson");
		genericSecondNames.Add("Kelly");
		genericSecondNames.Add("Knebel");
		genericSecondNames.Add("Krvaric");
		genericSecondNames.Add("Kubilius");
		genericSecondNames.Add("Lee");
		genericSecondNames.Add("Lefranc");
		genericSecondNames.Add("Lester");
		genericSecondNames.Add("Lockhart");
		genericSecondNames.Add("Lukas");
		genericSecondNames.Add("Martinez");
		genericSecondNames.Add("Miller");
		genericSecondNames.Add("Murphy");
		genericSecondNames.Add("Marhenke");
		genericSecondNames.Add("McDaid");
		genericSecondNames.Add("McHugh");
		genericSecondNames.Add("Meyer");
		genericSecondNames.Add("Morleo");
		genericSecondNames.Add("Nedosekov");
		genericSecondNames.Add("Nyari");
		genericSecondNames.Add("Omundson");
		genericSecondNames.Add("Osolinski");
		genericSecondNames.Add("O'Connor");
		genericSecondNames.Add("Philips");
		genericSecondNames.Add("Powell");
		genericSecondNames.Add("Roberts");
		genericSecondNames.Add("Radford");
		genericSecondNames.Add("Rennie");
		genericSecondNames.Add("Sanders");
		genericSecondNames.Add("Simmons");
		genericSecondNames.Add("Sullivan");
		genericSecondNames.Add("Schneider");
		genericSecondNames.Add("Simyar");
		genericSecondNames.Add("Soileau");
		genericSecondNames.Add("Stuurman");
		genericSecondNames.Add("Smith");
		genericSecondNames.Add("Terrell");
		genericSecondNames.Add("Travers");
		genericSecondNames.Add("van Rijkert");
		genericSecondNames.Add("Wilson");
		genericSecondNames.Add("Woods");
		genericSecondNames.Add("Walker");
		genericSecondNames.Add("Weaver");
		genericSecondNames.Add("Wetterberg");
		genericSecondNames.Add("Young");
	}

	//A method that initialises italian mafia male first names.
	public void InitialiseItalianMaleFirstNames() {

		//Initialises the male first names.
		italianMaleFirstNames = new List<string>();
		//The following is a temp set of names to be replaced once the actual lists are imported from xml.
		italianMaleFirstNames.Add("Adriano");
		// Forty-nine entries, drawn from only for gang 0 male characters.
		italianMaleFirstNames.Add("Agostino");
		italianMaleFirstNames.Add("Alberto");
		italianMaleFirstNames.Add("Andre");
		italianMaleFirstNames.Add("Benito");
		italianMaleFirstNames.Add("Bernardo");
		italianMaleFirstNames.Add("Basilio");
		italianMaleFirstNames.Add("Callisto");
		italianMaleFirstNames.Add("Carlo");
		italianMaleFirstNames.Add("Cesare");
		italianMaleFirstNames.Add("Cavacini");
		italianMaleFirstNames.Add("Dino");
		italianMaleFirstNames.Add("de Cesare");
		italianMaleFirstNames.Add("DeStasio");
		italianMaleFirstNames.Add("Emilio");
		italianMaleFirstNames.Add("Enzo");
		italianMaleFirstNames.Add("Fabio");
		italianMaleFirstNames.Add("Fausto");
		italianMaleFirstNames.Add("Fornitto");
		italianMaleFirstNames.Add("Gallo");
		italianMaleFirstNames.Add("GianMarco");
		italianMaleFirstNames.Add("Gino");
		italianMaleFirstNames.Add("Guido");
		italianMaleFirstNames.Add("Ivo");
		italianMaleFirstNames.Add("Kelton");
		italianMaleFirstNames.Add("Luciano");
		italianMaleFirstNames.Add("Marco");
		italianMaleFirstNames.Add("Marcello");
		italianMaleFirstNames.Add("Matteo");
		italianMaleFirstNames.Add("Nero");
		italianMaleFirstNames.Add("Nino");
		italianMaleFirstNames.Add("Orso");
		italianMaleFirstNames.Add("Peppe");
		italianMaleFirstNames.Add("Primo");
		italianMaleFirstNames.Add("Raul");
		italianMaleFirstNames.Add("Renzo");
		italianMaleFirstNames.Add("Rufino");
		italianMaleFirstNames.Add("Salvatore");
		italianMaleFirstNames.Add("Severiano");
		italianMaleFirstNames.Add("Severo");
		italianMaleFirstNames.Add("Silvio");
		italianMaleFirstNames.Add("Taddeo");
		italianMaleFirstNames.Add("Teo");
		italianMaleFirstNames.Add("Thomas");
		italianMaleFirstNames.Add("Ugo");
		italianMaleFirstNames.Add("Valerio");
		italianMaleFirstNames.Add("Vasco");
		italianMaleFirstNames.Add("Vincente");
		italianMaleFirstNames.Add("Vasilios");
	}

	//A method that initialises italian mafia female first names.
	public void InitialiseItalianFemaleFirstNames() {

		//Initialises the female first names.
		italianFemaleFirstNames = new List<string>();
		//The following is a temp set of names to be replaced once the actual lists are imported from xml.
		italianFemaleFirstNames.Add("Adriana");
		// Twenty-six entries, drawn from only for gang 0 female characters.
		italianFemaleFirstNames.Add("Agostina");
		italianFemaleFirstNames.Add("Alessa");
		italianFemaleFirstNames.Add("Bianca");
		italianFemaleFirstNames.Add("Carla");
		italianFemaleFirstNames.Add("Carmen");
		italianFemaleFirstNames.Add("Daria");
		italianFemaleFirstNames.Add("Eva");
		italianFemaleFirstNames.Add("Evelina");
		italianFemaleFirstNames.Add("Frederica");
		italianFemaleFirstNames.Add("Geltrude");
		italianFemaleFirstNames.Add("Giada");
		italianFemaleFirstNames.Add("Ida");
		italianFemaleFirstNames.Add("Isa");
		italianFemaleFirstNames.Add("Lucia");
		italianFemaleFirstNames.Add("Luisa");
		italianFemaleFirstNames.Add("Marina");
		italianFemaleFirstNames.Add("Natalia");
		italianFemaleFirstNames.Add("Nina");
		italianFemaleFirstNames.Add("Oria");
		italianFemaleFirstNames.Add("Pino");
		italianFemaleFirstNames.Add("Rosa");
		italianFemaleFirstNames.Add("Sabina");
		italianFemaleFirstNames.Add("Tullia");
		italianFemaleFirstNames.Add("Urbana");
		italianFemaleFirstNames.Add("Viola");
	}

	//A method that initialises italian mafia second names.
	public void InitialiseItalianSecondNames() {

		//Initialises the second names.
		italianSecondNames = new List<string>();
		//The following is a temp set of names to be replaced once the actual lists are imported from xml.
		italianSecondNames.Add("Abate");
		// Forty-eight entries, drawn from only for gang 0 second names.
		italianSecondNames.Add("Accardi");
		italianSecondNames.Add("Aggio");
		italianSecondNames.Add("Alesi");
		italianSecondNames.Add("Aquila");
		italianSecondNames.Add("Armati");
		italianSecondNames.Add("Bagni");
		italianSecondNames.Add("Baldini");
		italianSecondNames.Add("Bartalotti");
		italianSecondNames.Add("Bassi");
		italianSecondNames.Add("Carrara");
		italianSecondNames.Add("Cavallo");
		italianSecondNames.Add("Costantini");
		italianSecondNames.Add("De Fiore");
		italianSecondNames.Add("De Palma");
		italianSecondNames.Add("Esposito");
		italianSecondNames.Add("Falco");
		italianSecondNames.Add("Fermi");
		italianSecondNames.Add("Ferrara");
		italianSecondNames.Add("Genovese");
		italianSecondNames.Add("Grillo");
		italianSecondNames.Add("Leone");
		italianSecondNames.Add("Lupo");
		italianSecondNames.Add("Mancuso");
		italianSecondNames.Add("Masi");
		italianSecondNames.Add("Merlo");
		italianSecondNames.Add("Morales");
		italianSecondNames.Add("Necchi");
		italianSecondNames.Add("Negrini");
		italianSecondNames.Add("Parisi");
		italianSecondNames.Add("Piccoli");
		italianSecondNames.Add("Peralta");
		italianSecondNames.Add("Ratti");
		italianSecondNames.Add("Ricci");
		italianSecondNames.Add("Rizzo");
		italianSecondNames.Add("Rocco");
		italianSecondNames.Add("Romero");
		italianSecondNames.Add("Rivera");
		italianSecondNames.Add("Santini");
		italianSecondNames.Add("Sartorius");
		italianSecondNames.Add("Scarsi");
		italianSecondNames.Add("Stilo");
		italianSecondNames.Add("Saviatore");
		italianSecondNames.Add("Tarantino");
		italianSecondNames.Add("Toselli");
		italianSecondNames.Add("Urberti");
		italianSecondNames.Add("Vico");
		italianSecondNames.Add("Vespucchi");
	}
	//END FUNCTIONS-----------------------------------------------------------------------------------------
}
