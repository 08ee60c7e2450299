using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

/// <summary>
/// These element names form the save file format, so renaming them stops existing saves from
/// loading.
/// </summary>
[XmlRoot("GameContainer")]
[System.Serializable]
public class GameContainer{

	[XmlElement("generalInfo")]
	public GeneralInfo info;
	
	/// <summary>
	/// An array is written as a wrapper element named after the field, holding one "pony" element
	/// per entry.
	/// </summary>
	[XmlArrayItem("pony")]
	public Pony[] ponies;
	
	[XmlElement("poniesAI")]
	public PoniesAI poniesAI;
	
	[XmlArrayItem("buildedItem")]
	public BuildedItem[] buildedItems;
	
	[XmlElement("backpack")]
	public Backpack backpack;
	
	[XmlElement("gameId")]
	public string gameId = "0";
	
}

[System.Serializable]
public class BuildedItem{

		[XmlElement("id")]
		public int id;
		[XmlElement("item")]
		public int item;
		[XmlElement("category")]
		public int category;
		[XmlElement("price")]
		public int price;
		
		[XmlElement("name")]
		public string name = string.Empty;
		[XmlElement("position")]
		public Vector3 position = Vector3.zero;
		[XmlElement("rotation")]
		public Vector3 rotation = Vector3.zero;
		/// <summary>
		/// scale defaults to zero rather than one, so a loaded save must supply it.
		/// </summary>
		[XmlElement("scale")]
		public Vector3 scale = Vector3.zero;

		[XmlElement("farmCapacity")]
		public int farmCapacity;
		[XmlElement("poniesInside")]
		public int poniesInside = 0;
		
		/// <summary>
		/// These mirror the fields of PlantGrowController, where 1 means planted or ripe.
		/// </summary>
		[XmlElement("startGrowTime")]
		public DateTime startGrowTime;
		[XmlElement("planted")]
		public int planted = 0;
		[XmlElement("ripePlant")]
		public int ripePlant = 0;
		
	}
	
[System.Serializable]
public class BackpackItem{
		
		[XmlElement("id")]
		public int id;
		[XmlElement("category")]
		public int category;
		[XmlElement("quantity")]
		public int quantity;
		[XmlElement("price")]
		public int price;
		[XmlElement("indexInArray")]
		public int indexInArray = -1;
	}
	
[System.Serializable]
public class Backpack{
		
		[XmlArrayItem("foodItems")]
		public BackpackItem[] foodItems;
		
		[XmlArrayItem("toysItems")]
		public BackpackItem[] toysItems;
		
		[XmlArrayItem("giftsItems")]
		public BackpackItem[] giftsItems;
		
		[XmlArrayItem("hygieneItems")]
		public BackpackItem[] hygieneItems;
		
        /// <summary>
        /// XmlSerializer reuses this existing list on load and adds the loaded items to it.
        /// </summary>
        [XmlArrayItem("backpackItems")]
        public List<BackpackItem> backpackItems = new List<BackpackItem>();
	}
