/*
 * Reads a tile map stored as XML text in a Resources asset and turns each "layer" element under
 * "map" into a grid of integers. The grid values are parsed from the CSV text in each layer's
 * first child's first child. The getters then answer lookups by layer index and cell. Loader must
 * run before them, since it builds the list they index, and each call replaces the earlier layers.
 */
using UnityEngine;
using System;
using System.Xml;
using System.Collections.Generic;

[Serializable]
public class TMELoader : MonoBehaviour {

    [SerializeField]
    List<Layer2D> layers;

    public void Loader(string levelName) {
		
		layers = new List<Layer2D>();

        #region xml
        TextAsset doc = Resources.Load(levelName) as TextAsset;

		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(doc.text);
		XmlNodeList mapNodes = xmlDoc.GetElementsByTagName ("map");


		foreach(XmlNode item in mapNodes ){
			
			XmlNodeList children = item.ChildNodes;

			foreach(XmlNode lay in children){
				
				if (lay.Name != "layer")
					continue;
				

				XmlAttributeCollection attrs = lay.Attributes;
						
					// Width and height come from the layer's attributes, so CSV values beyond them
					// throw an out-of-range error when stored.
					Layer2D layer2D = new Layer2D(Int32.Parse(attrs.GetNamedItem("width").Value),Int32.Parse(attrs.GetNamedItem("height").Value));
						
					XmlNode data = lay.FirstChild;
					XmlNode csv  = data.FirstChild;
					
					string csvText = csv.Value;
					
					int row = 0;
					
					// Empty lines are dropped, so only lines with values advance row; for example,
					// "1,2\n3,4" gives [0,0]=1 and [1,1]=4.
					foreach(string line in csvText.Split(new string[]{"\n"}, StringSplitOptions.RemoveEmptyEntries)){
						
						
						int index = 0;
						
						foreach(string val in line.Split(new char[]{','}, StringSplitOptions.RemoveEmptyEntries)){
							
							layer2D[row,index] = Int32.Parse(val);
							index++;
						}	
						row++;
					}

				  layers.Add(layer2D);
				

				
			}
		}

		#endregion
	}

	public int GetMapTip(int layerIndex, int x,int y){

		// Callers pass x then y, but the grid is indexed row first, so the order is swapped here.
		return layers [layerIndex] [y, x];
	}

	
	public Layer2D GetMapList(int layerIndex){
		return layers[layerIndex];
		}
	
	
	public int GetWidth(int layerIndex){
		return layers[layerIndex].width;
		}
	
	
	public int GetHeight(int layerIndex){
		return layers[layerIndex].height;
		}
	
	
	public class Layer2D
	{
		private int[,] _vals;
		public int width;
		public int height;
		
		private Layer2D()
		{
		}
		public Layer2D(int width, int height)
		{
			Create(width, height);
		}
		public void Create(int width, int height)
		{
			this.width = width;
			this.height = height;
			
			// The array is laid out with rows first, which is why the indexer takes y before x.
			_vals = new int[height, width];
		}
		public int this[int y, int x]
		{
			get { return _vals[y, x]; }
			set { _vals[y, x] = value; }
		}
	}
}
