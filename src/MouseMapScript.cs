/*
 * Builds a flat grid mesh of mapXSize by mapZSize square tiles for both the renderer and the
 * collider, then paints it with a texture. In HomeScene, Start also builds a city map texture by
 * copying one tile image per cell. BuildWalkableTileTexture paints each cell from a battle map's
 * walkable flags, and ShowGrid repeats a grid image once per cell. Every painter writes to the
 * first shared material, which changes it for all renderers that share it, and ExecuteInEditMode
 * lets Start run in the editor too.
 */
using UnityEngine;
using System.Collections.Generic;



	//This script is for the mousemap, not for the unit models
	//mousemap now holds the cities
	[RequireComponent(typeof(MeshRenderer), typeof(MeshFilter), typeof(MeshCollider))]	
	[ExecuteInEditMode]
	public class MouseMapScript : MonoBehaviour {
	
		public int mapXSize = 100;		
		public int mapZSize = 50;		
		public float tileSize = 1.2f;

		public int outlinesOnThisSquare;
		public int tileResolution;
		
		public Transform mousemapTransform;
		public Texture2D gridTexture;
		public MeshRenderer meshRenderer;
		
		//Mouse Map Only
		private MapDataScript mds;
		public Texture2D infoGraphicTexture;
		public MeshRenderer infoGraphicMeshRenderer;
		public Texture2D walkableTileTextures;
		public Texture2D reachableTileTextures;
		public Texture2D oneOutlineSides;
		public Texture2D twoAndZeroOutlineSides;
		public Texture2D threeOutlineSides;
		public Texture2D oneOutlineSidesOrange;
		public Texture2D twoAndZeroOutlineSidesOrange;
		public Texture2D threeOutlineSidesOrange;
		public Texture2D transparentTexture;
		

	    //city map variables
		public int cityMapTilePixelSize = 256;
		public List<Texture2D> cityMapTextures;

		// Use this for initialization
		void Start () {		
			mousemapTransform = transform;
			// BuildMesh must run first because it assigns meshRenderer, which the texture builders
			// use.
			BuildMesh();	
            if(Application.loadedLevelName == "HomeScene")
            {
                HandleCityMapGeneration();
            }			
		}
		

        //City Map Only
		public void HandleCityMapGeneration() {		
			LoadTilesFromResources();			
			BuildCityMapTexture();	
		}


		public void BuildMesh() {
			// With the defaults of 100 by 50, this gives 10,000 triangles and 101 × 51 = 5,151
			// vertices; the vertex count must stay within the default 16-bit index range of
			// 65,535.
			int numTris = mapXSize * mapZSize * 2;
			int xSize = mapXSize + 1;
			int ySize = mapZSize + 1;
			int numVerts = xSize * ySize;
			
			//Mesh Information
			Vector3[] vertices = new Vector3[numVerts];
			Vector3[] normals = new Vector3[numVerts];
			Vector2[] uv = new Vector2[numVerts];
			
			int[] triangles = new int[numTris * 3];
			
			for (int j = 0; j < ySize; j++) {
				for (int i = 0; i < xSize; i++) {
					// Row j = 0 sits at z = -mapZSize × tileSize (−60 with defaults) and row
					// mapZSize sits at z = 0, so the grid extends along negative z from the
					// origin; v works out to j / mapZSize.
					vertices[j * xSize + i] = new Vector3(i * tileSize, 0, -(mapZSize - j) * tileSize);
					normals[j * xSize + i] = Vector3.up;
					uv[j * xSize + i] = new Vector2((float)i/mapXSize, 1f - (float)(mapZSize - j)/mapZSize);
				}
			}
			
			for (int j = 0; j < mapZSize; j++) {
				for (int i = 0; i < mapXSize; i++) {				
					int starterTriangle = (j * mapXSize + i);			
					int triNum = starterTriangle * 6;						
					// Each quad gets the triangles (i,j)→(i,j+1)→(i+1,j+1) and
					// (i,j)→(i+1,j+1)→(i+1,j), which are clockwise seen from above, so Unity draws
					// the upward side as the front face.
					triangles[triNum + 0] = j * xSize + i + 0; //make upper left
					triangles[triNum + 2] = j * xSize + i + xSize + 1;
					triangles[triNum + 1] = j * xSize + i + xSize;					
					triangles[triNum + 3] = j * xSize + i + 0; //make bottom right
					triangles[triNum + 5] = j * xSize + i + 1;
					triangles[triNum + 4] = j * xSize + i + xSize + 1;
				}
			}
			
			Mesh mesh = new Mesh();
			mesh.vertices = vertices;
			mesh.triangles = triangles;
			mesh.normals = normals;
			mesh.uv = uv;
			
			MeshFilter meshFilter = GetComponent<MeshFilter>();
			meshRenderer = GetComponent<MeshRenderer>();
			MeshCollider mc = GetComponent<MeshCollider>();
			
			meshFilter.mesh = mesh;
			mc.sharedMesh = mesh;
		}	
			
		
		public void BuildWalkableTileTexture() {
			GameObject gameControlObject = GameObject.FindGameObjectWithTag("BattleControlObject");
			
			if(gameControlObject == null) {
				Debug.Log ("MouseMapScript.BuildWalkableTileTexture: Tile data object not found");			
				return;
				}
			
			mds = gameControlObject.GetComponent<MapDataScript>();
			
			// Each cell is a square as tall as the walkable texture; walkable cells copy the
			// square at its left edge, and other cells copy the square starting at pixel column
			// 64.
			int sectionWidthHeight = walkableTileTextures.height;
			
			int mapTextureWidth = mapXSize * sectionWidthHeight;
			int mapTextureHeight = mapZSize * sectionWidthHeight;
			
			Texture2D tempRangeTexture = new Texture2D(mapTextureWidth, mapTextureHeight);
			
			for (int j = 0; j < mapZSize; j++) {		
				for (int i = 0; i < mapXSize; i++) {
					if(mds.tileDataArray[i,j].isWalkable) {					
						Color[] tempColors = walkableTileTextures.GetPixels(0, 0, sectionWidthHeight, sectionWidthHeight);
						// Cell row j is written at pixel row mapZSize - 1 - j, so j = 0 lands in
						// the top row; with 50 rows of 64-pixel cells, that is y = 3,136.
						tempRangeTexture.SetPixels((i) * sectionWidthHeight, (mapZSize - 1 - j) * sectionWidthHeight, sectionWidthHeight, sectionWidthHeight, tempColors);	
						}
					else {
						Color[] tempColors = walkableTileTextures.GetPixels(64, 0, sectionWidthHeight, sectionWidthHeight);
						tempRangeTexture.SetPixels((i) * sectionWidthHeight, (mapZSize - 1 - j) * sectionWidthHeight, sectionWidthHeight, sectionWidthHeight, tempColors);
						}
					}
				}
				
			tempRangeTexture.Apply();
				
            meshRenderer.sharedMaterials[0].mainTexture = tempRangeTexture;
            meshRenderer.sharedMaterials[0].SetTextureScale ("_MainTex", new Vector2 (1, 1));
			meshRenderer.enabled = true;
			}

        public void BuildCityMapTexture()
        {

            int mapTextureWidth = cityMapTilePixelSize * mapXSize;
            int mapTextureHeight = cityMapTilePixelSize * mapZSize;

            Debug.Log ("MouseMapScript.BuildCityMapTexture. Map text width: " + mapTextureWidth + " height: " + mapTextureHeight);

            Texture2D cityMapTexture = new Texture2D(mapTextureWidth, mapTextureHeight);

            for (int j = 0; j < mapZSize; j++)
            {
                for (int i = 0; i < mapXSize; i++)
                {
                    // The terrain code at row j, column i indexes cityMapTextures in load order,
                    // so codes must be 0 to 5 and LoadTilesFromResources must run first. GetPixels
                    // also needs each tile texture to be readable and at least
                    // cityMapTilePixelSize square.
                    Color[] tempColors = cityMapTextures[CityMapDataScript.cityTileTerrainTypes[j][i]].GetPixels(0, 0, cityMapTilePixelSize, cityMapTilePixelSize);
                    cityMapTexture.SetPixels(i * cityMapTilePixelSize, (mapZSize - 1 - j) * cityMapTilePixelSize, cityMapTilePixelSize, cityMapTilePixelSize, tempColors);
                }
            }

            cityMapTexture.Apply();

            meshRenderer.sharedMaterials[0].mainTexture = cityMapTexture;
            meshRenderer.sharedMaterials[0].SetTextureScale("_MainTex", new Vector2(1, 1));
            meshRenderer.enabled = true;
        }

		public void ShowGrid() {
			meshRenderer.enabled = true;
            meshRenderer.sharedMaterials[0].mainTexture = gridTexture;
            // A scale of (mapXSize, mapZSize), 100 by 50 by default, repeats the grid image once
            // per cell; the texture builders use a scale of 1 to stretch one image over the whole
            // mesh.
            meshRenderer.sharedMaterials[0].SetTextureScale("_MainTex", new Vector2(mapXSize, mapZSize));
			}			
			
		public void HideGrid() {
			Debug.Log ("MouseMap.HideGrid. Method called.");
			meshRenderer.enabled = false;
			}

		//Loads City Map Only
		public void LoadTilesFromResources() {
			// List order fixes each terrain code: 0 is Downtown, through to 5, which is Suburbs.
			cityMapTextures = new List<Texture2D>();
			cityMapTextures.Add(Resources.Load<Texture2D>("CityMap/Downtown"));
            cityMapTextures.Add(Resources.Load<Texture2D>("CityMap/Slum"));
            cityMapTextures.Add(Resources.Load<Texture2D>("CityMap/Industrial"));
            cityMapTextures.Add(Resources.Load<Texture2D>("CityMap/Chinatown"));
            cityMapTextures.Add(Resources.Load<Texture2D>("CityMap/Outskirts"));
            cityMapTextures.Add(Resources.Load<Texture2D>("CityMap/Suburbs"));
		    }
    }
