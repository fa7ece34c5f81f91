/*
 * Draws city-map overlays as textures on two flat grid meshes: one renderer carries tile
 * ownership, and the other carries whichever single overlay was last picked. Start builds both
 * meshes. After that, HandleInfoGraphicGeneration or ToggleTileOwnershipGraphic decides whether to
 * hide the overlay or rebuild it. To rebuild, a Generate method reads each tile from
 * uiManagerScript's city map data, writes one small code per tile into
 * infoGraphicTexturePositions, and then calls BuildCityMapInfoGraphicTexture. That method paints a
 * fog tile plus an icon chosen by the code into each cell and puts the result on the renderer's
 * shared material. The isRefresh flag, set through SetIsRefreshState, makes those calls rebuild
 * the current overlay instead of toggling it off.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Unity adds the listed components when this script is attached, and ExecuteInEditMode makes Start
/// run in the editor as well as in play mode.
/// </summary>
[RequireComponent (typeof (MeshRenderer))]
[RequireComponent(typeof (MeshFilter))]
[ExecuteInEditMode]
[RequireComponent (typeof (MeshCollider))]

public class CityMapInfoGraphicScript : MonoBehaviour {

	/// <summary>
	/// Every Generate method reads tiles through this reference, so it must be assigned before any
	/// overlay is requested.
	/// </summary>
	public UIManagerScript uiManagerScript;

	/// <summary>
	/// Both grid sizes set the mesh vertex count, the texture size and the loop bounds, so the tile
	/// data array must be at least this large in each index.
	/// </summary>
	public int mapXSize = 7;
	public int mapZSize = 7;
	/// <summary>
	/// Side length of one grid cell in world units, used only when placing mesh vertices.
	/// </summary>
	public float tileSize = 1.1f;

	public enum infoGraphicMeshNumber {GangInfo, TileInfo, RaidInfo}
	public int outlinesOnThisSquare;
	public int tileResolution;

	public Transform mousemapTransform;
	
	public Texture2D 					gridTexture;

	public MeshRenderer					tileOwnershipInfoMeshRenderer;
	public MeshFilter	 				tileOwnershipMeshFilter;

	public MeshRenderer                 allOtherInfoMeshRenderer;
	public MeshFilter                   allOtherInfoMeshFilter;
	
	public bool                         isRefresh;

	private MapDataScript               mds;
	
	/// <summary>
	/// Holds the infoGraphicType ordinal of the overlay now on allOtherInfoMeshRenderer, or -1 when
	/// that renderer is hidden.
	/// </summary>
	public int                          lastShownInfoGraphic = -1;
	public enum infoGraphicType {ShowVigilantes, ShowTileOwnership, ShowDangerLevel, ShowCrimeRate, ShowTileWealth, ShowGangLeaders, ShowRackets}
	/// <summary>
	/// Records whether the ownership overlay is shown, so ToggleTileOwnershipGraphic knows whether
	/// to hide it or build it.
	/// </summary>
	public bool                         isShowingGangInfo;//if true, shows tile ownership

	/// <summary>
	/// Built at runtime by BuildCityMapInfoGraphicTexture and destroyed before each rebuild,
	/// because a runtime texture stays in memory until it is destroyed.
	/// </summary>
	public Texture2D                    tileOwnerShipTexture;
	public Texture2D                    otherInfoTexture;

	/// <summary>
	/// Pixel size of one map cell in the built textures; the icon offsets in
	/// BuildCityMapInfoGraphicTexture center their icons only when this is 256.
	/// </summary>
	public int                          infoGraphicTilePixelSize = 256;
	/// <summary>
	/// Per-tile codes for the overlay being built, filled with mapZSize inner lists of mapXSize
	/// entries each; each code is used as an index into one of the icon lists below.
	/// </summary>
	public List<List<int>>              infoGraphicTexturePositions;

	/// <summary>
	/// Element 0 is the background tile painted into every cell, and it must be at least
	/// infoGraphicTilePixelSize square and readable for GetPixels.
	/// </summary>
	public List<Texture2D>              infoGraphicTextures;

	/// <summary>
	/// Each list is indexed by the per-tile code, so it needs an entry for every code its Generate
	/// method can write, for example indices 0 to 4 for ownership.
	/// </summary>
	public List<Texture2D>              tileOwnershipInfoGraphics;
	public List<Texture2D>              dangerLevelInfoGraphics;
	public List<Texture2D>              crimeRateInfoGraphics;
	public List<Texture2D>              tileWealthInfoGraphics;
	public List<Texture2D>              gangAssetsInfoGraphics;
	public List<Texture2D>              racketInfoGraphics;

	/// <summary>
	/// A 96 by 96 icon stamped on tiles whose code is 2 in the vigilante overlay.
	/// </summary>
	public Texture2D                    possibleAllyGraphic;
	
	// Use this for initialization
	void Start () {
		
		// Caches this object's own transform.
		mousemapTransform = gameObject.transform;
		
		// Mesh 0 goes to the ownership filter and mesh 1 to the filter for the other overlays;
		// both get the same grid.
		BuildMesh(0);
		
		BuildMesh(1);
		
		if (Application.loadedLevelName == "HomeScene") {
		}
	}

	/// <summary>
	/// Builds a flat grid of mapXSize by mapZSize cells lying in the XZ plane, with one vertex at
	/// every cell corner, so a 7 by 7 map has 8 by 8 = 64 vertices, 98 triangles and 294 triangle
	/// indices. Any meshNumberIn other than 0 or 1 builds the mesh but assigns it nowhere.
	/// </summary>
	public void BuildMesh (int meshNumberIn) 
	{
		int numTiles = mapXSize * mapZSize;
		int numTris = numTiles * 2;
		
		int correctXVertsLength = mapXSize + 1;
		int correctZVertsLength = mapZSize + 1;
		
		// A grid of cells needs one more vertex than cells along each axis.
		int numVerts = correctXVertsLength * correctZVertsLength;
		
		Vector3[] vertices = new Vector3[numVerts];
		Vector3[] normals = new Vector3[numVerts];
		Vector2[] uv = new Vector2[numVerts];
		int[] triangles = new int[numTris * 3];
		
		int x, z;
		for (z=0; z < correctZVertsLength; z++) {
			for (x=0; x < correctXVertsLength; x++) {
				// Row z sits at world z = -(mapZSize - z) * tileSize, so the grid spans from
				// -mapZSize * tileSize up to 0 on the z axis and from 0 to mapXSize * tileSize on
				// x.
				vertices[z * correctXVertsLength + x] = new  Vector3(x * tileSize, 0, -(mapZSize-z) * tileSize);
				normals[z * correctXVertsLength + x] = Vector3.up;
				// The v value works out to z / mapZSize, so the vertex row at world z = 0 gets v =
				// 1, which is the top row of the texture.
				uv[z * correctXVertsLength + x] = new Vector2((float)x / mapXSize, 1 -( (float) (mapZSize - z) / mapZSize) );
			}
		}
		
		// Each cell gets six indices starting at squareIndex * 6, so cell (x=1, z=0) on a 7-wide
		// map starts at index 6.
		for (z=0; z < mapZSize; z++) {
			for (x=0; x < mapXSize; x++) {
				int squareIndex = z * mapXSize + x;
				int triOffset = squareIndex*6;
				// The two triangles are corner, upper-left, upper-right, then corner, upper-right,
				// right; both run clockwise seen from above, which Unity treats as front-facing
				// for the upward normals.
				triangles[triOffset + 0] = z * correctXVertsLength + x + 0;
				triangles[triOffset + 2] = z * correctXVertsLength + x + correctXVertsLength + 1;
				triangles[triOffset + 1] = z * correctXVertsLength + x + correctXVertsLength + 0;
				
				triangles[triOffset + 3] = z * correctXVertsLength + x + 0;
				triangles[triOffset + 5] = z * correctXVertsLength + x + 1;
				triangles[triOffset + 4] = z * correctXVertsLength + x + correctXVertsLength + 1;
			}
		} 
		
		Mesh mesh = new Mesh ();
		mesh.vertices = vertices;
		mesh.triangles = triangles;
		mesh.normals = normals;
		mesh.uv = uv;
		// Each call makes a new Mesh and assigns it to the chosen filter.
		if (meshNumberIn == 0) {
			//tile ownership info mesh
			tileOwnershipMeshFilter.mesh = mesh;
		}else if (meshNumberIn == 1){
			//all other info mesh
			allOtherInfoMeshFilter.mesh = mesh;
		}
	}
	
	
	/// <summary>
	/// Takes an infoGraphicType ordinal. A request for the overlay already shown hides it and
	/// resets lastShownInfoGraphic to -1. Any other request, or any call during a refresh, builds
	/// and shows the overlay. ShowTileOwnership has no branch here, so that value and any value out
	/// of range do nothing.
	/// </summary>
	public void HandleInfoGraphicGeneration (int infoGraphicTypeIn) {
		//infoGraphicType {ShowVigilantes, ShowTileOwnership, ShowDangerLevel, ShowCrimeRate, ShowTileWealth, ShowGangLeaders, ShowRackets}
		Debug.Log("CityMapInfoGraphic.HandleInfoGraphicGeneration. Requested info type: " + infoGraphicTypeIn + " / last info type: " + 
		          lastShownInfoGraphic + " is refresh: " + isRefresh );
		
		// During a refresh the argument is ignored and the current overlay is rebuilt; if none is
		// shown, lastShownInfoGraphic is -1, no branch matches and nothing changes.
		if (isRefresh) {
			infoGraphicTypeIn = lastShownInfoGraphic;
		}
		
		if (infoGraphicTypeIn == (int) infoGraphicType.ShowVigilantes) {
			// The old overlay texture is destroyed before the Generate call replaces it, and also
			// when the overlay is only being hidden.
			Destroy(otherInfoTexture);
			// Under refresh this test always fails, so a refresh rebuilds the overlay and never
			// hides it.
			if (lastShownInfoGraphic == (int) infoGraphicType.ShowVigilantes && !isRefresh) {
				allOtherInfoMeshRenderer.enabled = false;
				lastShownInfoGraphic = -1;
			}else{
				lastShownInfoGraphic = (int) infoGraphicType.ShowVigilantes;
				GenerateAlliesInfoGraphic();
				allOtherInfoMeshRenderer.enabled = true;
			}
			
		}else if (infoGraphicTypeIn == (int) infoGraphicType.ShowDangerLevel) {
			Destroy(otherInfoTexture);
			if (lastShownInfoGraphic == (int) infoGraphicType.ShowDangerLevel && !isRefresh) {
				allOtherInfoMeshRenderer.enabled = false;
				lastShownInfoGraphic = -1;
			}else{
				lastShownInfoGraphic = (int) infoGraphicType.ShowDangerLevel;
				GenerateDangerLevelInfoGraphic();
				allOtherInfoMeshRenderer.enabled = true;
			}
			
		}else if (infoGraphicTypeIn == (int) infoGraphicType.ShowCrimeRate) {
			Destroy(otherInfoTexture);
			if (lastShownInfoGraphic == (int) infoGraphicType.ShowCrimeRate && !isRefresh) {
				allOtherInfoMeshRenderer.enabled = false;
				lastShownInfoGraphic = -1;
			}else{
				lastShownInfoGraphic = (int) infoGraphicType.ShowCrimeRate;
				GenerateCrimeRateInfoGraphic();
				allOtherInfoMeshRenderer.enabled = true;
			}
				
		}else if (infoGraphicTypeIn == (int) infoGraphicType.ShowTileWealth) {
			Destroy(otherInfoTexture);
			if (lastShownInfoGraphic == (int) infoGraphicType.ShowTileWealth && !isRefresh) {
				allOtherInfoMeshRenderer.enabled = false;
				lastShownInfoGraphic = -1;
			}else{
				lastShownInfoGraphic = (int) infoGraphicType.ShowTileWealth;
				GenerateTileWealthInfoGraphic();
				allOtherInfoMeshRenderer.enabled = true;
			}
				
		}else if (infoGraphicTypeIn == (int) infoGraphicType.ShowGangLeaders) {
			Destroy(otherInfoTexture);
			if (lastShownInfoGraphic == (int) infoGraphicType.ShowGangLeaders && !isRefresh) {
				allOtherInfoMeshRenderer.enabled = false;
				lastShownInfoGraphic = -1;
			}else{
				lastShownInfoGraphic = (int) infoGraphicType.ShowGangLeaders;
				GenerateGangLeaderInfoGraphic();
				allOtherInfoMeshRenderer.enabled = true;
			}
				
		}else if (infoGraphicTypeIn == (int) infoGraphicType.ShowRackets) {
			Destroy(otherInfoTexture);
			if (lastShownInfoGraphic == (int) infoGraphicType.ShowRackets && !isRefresh) {
				allOtherInfoMeshRenderer.enabled = false;
				lastShownInfoGraphic = -1;
			}else{
				lastShownInfoGraphic = (int) infoGraphicType.ShowRackets;
				GenerateRacketInfoGraphic();
				allOtherInfoMeshRenderer.enabled = true;
			}
			
		}
	}
	
	/// <summary>
	/// Works like HandleInfoGraphicGeneration but on its own renderer, texture and flag, so
	/// ownership can be shown together with any one of the other overlays. While isRefresh is set,
	/// it always rebuilds and shows ownership, whatever isShowingGangInfo was.
	/// </summary>
	public void ToggleTileOwnershipGraphic () {
		Destroy(tileOwnerShipTexture);
		if (isShowingGangInfo && !isRefresh) {
			isShowingGangInfo = false;
			tileOwnershipInfoMeshRenderer.enabled = false;
		}else{
			isShowingGangInfo =true;
			GenerateTileOwnershipInfoGraphic();
			tileOwnershipInfoMeshRenderer.enabled = true;
			
		}
	}
	
	/// <summary>
	/// The flag stays set until this method is called again, so every toggle call in between acts
	/// as a refresh.
	/// </summary>
	public void SetIsRefreshState (bool requestedStateIn) {
		isRefresh = requestedStateIn;
	}
	
	/// <summary>
	/// Only possible-ally tiles get code 2 and all other tiles keep 0; the texture builder checks
	/// for 2 only and uses no icon list for this overlay.
	/// </summary>
	public void GenerateAlliesInfoGraphic () {//InfoGraphic int, 0
		ResetInfoGraphicTextureInts(0);
		Debug.Log("CityMapInfoGraphicScript.GenerateAlphaInfoGraphic. Method called.");
		for (int i = 0; i < mapZSize; i++) {
			for (int j = 0; j < mapXSize; j++) {
				// Tiles are read as tileDataArray[i, j], with i running over mapZSize and j over
				// mapXSize, and the code is passed to SetInfoGraphicTextureInt with its arguments
				// in the order (j, i).
				CityMapTileScript tempTile = uiManagerScript.gameDataScript.cityMapDataScript.tileDataArray[i,j];
				if (tempTile.isPossibleAllyTile) {
					SetInfoGraphicTextureInt(j, i, 2);
				}
			}
		}
		BuildCityMapInfoGraphicTexture(0);
	}
	
	/// <summary>
	/// Codes map as follows: unknown owner gives 4, gang 0 to 2 gives 1 to 3, and gang 3 gives 0.
	/// Any known gang above 3 keeps the reset value 0.
	/// </summary>
	public void GenerateTileOwnershipInfoGraphic () {
		//InfoGraphic int, 0
		ResetInfoGraphicTextureInts(0);
		CityMapTileScript tempTile;
		Debug.Log("CityMapInfoGraphicScript.GenerateTileOwenershipInfoGraphics. Method called.");
		for (int i = 0; i < mapZSize; i++) {
			for (int j = 0; j < mapXSize; j++) {
				tempTile = uiManagerScript.gameDataScript.cityMapDataScript.tileDataArray[i,j];
				if (tempTile.isOccupyingGangKnown == false) {
					SetInfoGraphicTextureInt(j, i, 4);
				}else if (tempTile.occupyingGang < 3) {
					// Shifts gang numbers up by one, so gang 2 uses tileOwnershipInfoGraphics[3]
					// and index 0 stays free for gang 3.
					SetInfoGraphicTextureInt(j, i, tempTile.occupyingGang + 1);
				}else if (tempTile.occupyingGang == 3) {
					SetInfoGraphicTextureInt(j, i, 0);//sets none as false
				}
			}
		}
		BuildCityMapInfoGraphicTexture(1);
	}
	
	/// <summary>
	/// A known danger level is used directly as the icon index, so dangerLevelInfoGraphics must
	/// cover every level the tile can report as well as code 6.
	/// </summary>
	public void GenerateDangerLevelInfoGraphic () {
		ResetInfoGraphicTextureInts(0);
		CityMapTileScript tempTile;
		Debug.Log("CityMapInfoGraphicScript.GenerateDangerLevelInfoGraphics. Method called.");
		for (int i = 0; i < mapZSize; i++) {
			for (int j = 0; j < mapXSize; j++) {
				tempTile = uiManagerScript.gameDataScript.cityMapDataScript.tileDataArray[i,j];
				if (tempTile.tileDangerLevelKnown == false) {
					// An unknown danger level still shows code 0 when the owner is known to be
					// gang 3; otherwise it shows code 6.
					if (tempTile.isOccupyingGangKnown && tempTile.occupyingGang == 3) {
						SetInfoGraphicTextureInt(j, i, 0);
					}else{
						SetInfoGraphicTextureInt(j, i, 6);
					}
				}else{
					// This is called so that tileDangerLevel is current before it is read; its
					// return value is not used.
					tempTile.CalculateAndReturnTileDangerLevel();
					SetInfoGraphicTextureInt(j, i, tempTile.tileDangerLevel);
				}
			}
		}
		BuildCityMapInfoGraphicTexture(2);
	}
	
	/// <summary>
	/// Uses tileDifficulty as the icon index into tileWealthInfoGraphics.
	/// </summary>
	public void GenerateTileWealthInfoGraphic () {
		ResetInfoGraphicTextureInts(0);
		CityMapTileScript tempTile;
		Debug.Log("CityMapInfoGraphicScript.GenerateTileWealthInfoGraphics. Method called.");
		for (int i = 0; i < mapZSize; i++) {
			for (int j = 0; j < mapXSize; j++) {
				tempTile = uiManagerScript.gameDataScript.cityMapDataScript.tileDataArray[i,j];
				// An unknown wealth value shows 0 unless the owner is known to be gang 3, in which
				// case tileDifficulty is shown anyway.
				if (tempTile.tileWealthKnown == false) {
					if (tempTile.isOccupyingGangKnown && tempTile.occupyingGang == 3) {
						SetInfoGraphicTextureInt(j, i, tempTile.tileDifficulty);
					}else{
						SetInfoGraphicTextureInt(j, i, 0);
					}
				}else{
					SetInfoGraphicTextureInt(j, i, tempTile.tileDifficulty);
				}
			}
		}
		BuildCityMapInfoGraphicTexture(4);
	}

	/// <summary>
	/// Codes: 5 for unknown, 0 for no crime or a known gang-3 owner, and 1 to 3 for the crime
	/// bands.
	/// </summary>
	public void GenerateCrimeRateInfoGraphic () {
		ResetInfoGraphicTextureInts(0);
		CityMapTileScript tempTile;
		Debug.Log("CityMapInfoGraphicScript.GenerateCrimeRateInfoGraphics. Method called.");
		int cachedInt =0;
		for (int i = 0; i < mapZSize; i++) {
			for (int j = 0; j < mapXSize; j++) {
				tempTile = uiManagerScript.gameDataScript.cityMapDataScript.tileDataArray[i,j];
				// An unknown rate gets code 5 unless the owner is known to be gang 3, which gets
				// 0.
				if (tempTile.crimeRateKnown == false) {
					if (tempTile.isOccupyingGangKnown && tempTile.occupyingGang == 3) {
						SetInfoGraphicTextureInt(j, i, 0);
					}else{
						SetInfoGraphicTextureInt(j, i, 5);
					}

				}else if (tempTile.crimeRateActual == 0) {
					SetInfoGraphicTextureInt(j, i, 0);
				}else{
					// The cast truncates and the result is capped at 3, so a rate of 10 gives 1,
					// 30 gives 2, and 60 or 110 give 3. Bands are 25 wide starting above 0.
					cachedInt = 1 + ((int)tempTile.crimeRateActual/25);
					if (cachedInt > 3) {
						cachedInt = 3;
					}
					SetInfoGraphicTextureInt(j, i, cachedInt);
				}
			}
		}
		BuildCityMapInfoGraphicTexture(3);
	}

	/// <summary>
	/// Marks only the tile that is a findable leader's home location, using 1 for the boss and 2
	/// for any other leader. Every other tile, including a findable leader away from home, keeps 0.
	/// </summary>
	public void GenerateGangLeaderInfoGraphic () {
		ResetInfoGraphicTextureInts(0);
		CityMapTileScript tempTile;
		Debug.Log("CityMapInfoGraphicScript.GenerateGangLeaderInfoGraphics. Method called.");
		for (int i = 0; i < mapZSize; i++) {
			for (int j = 0; j < mapXSize; j++) {
				tempTile = uiManagerScript.gameDataScript.cityMapDataScript.tileDataArray[i,j];
				if (tempTile.hasGangLeader == false) {
					SetInfoGraphicTextureInt(j, i, 0);
				}else{
					if (tempTile.thisTileGangLeader != null) {
						if (tempTile.thisTileGangLeader.canBeFound) {
							// The home tile comparison uses ==, so its meaning depends on how the
							// types of these two members define equality.
							if (tempTile.cityTileGridPosition == tempTile.thisTileGangLeader.homeLocationTile) {
								if (tempTile.thisTileGangLeader.isBoss) {
									SetInfoGraphicTextureInt(j, i, 1);//boss
								}else{
									SetInfoGraphicTextureInt(j, i, 2);//lt
								}
	 			   			}
							
						}else{
							SetInfoGraphicTextureInt(j, i, 0);
						}
					}else{
						SetInfoGraphicTextureInt(j, i, 0);
					}
				}
			}
		}
		BuildCityMapInfoGraphicTexture(5);
	}

	/// <summary>
	/// Code 1 marks a tile whose racket can be found and is not a main base; every other tile gets
	/// 0.
	/// </summary>
	public void GenerateRacketInfoGraphic () {
		ResetInfoGraphicTextureInts(0);
		CityMapTileScript tempTile;
		Debug.Log("CityMapInfoGraphicScript.GenerateRacketInfoGraphics. Method called.");
		for (int i = 0; i < mapZSize; i++) {
			for (int j = 0; j < mapXSize; j++) {
				tempTile = uiManagerScript.gameDataScript.cityMapDataScript.tileDataArray[i,j];
				if (tempTile.DoesThisTileHaveRacket() == false) {
					SetInfoGraphicTextureInt(j, i, 0);
				}else{
					if (tempTile.tileRacket != null) {
						// Main bases are left out of this overlay even when they can be found.
						if (tempTile.tileRacket.racketCanBeFound && tempTile.tileRacket.isMainBase == false) {
							SetInfoGraphicTextureInt(j, i, 1);
						}else{
							SetInfoGraphicTextureInt(j, i, 0);
						}
					}else{
						SetInfoGraphicTextureInt(j, i, 0);
					}
				}
			}
		}
		BuildCityMapInfoGraphicTexture(6);
	}
	
	/// <summary>
	/// Replaces the grid with a new one holding mapZSize lists of mapXSize values, all set to
	/// defaultValueIn. Each Generate method calls this first, so no code from an earlier overlay
	/// carries over.
	/// </summary>
	public void ResetInfoGraphicTextureInts (int defaultValueIn) {
		infoGraphicTexturePositions = new List<List<int>>();
		List<int> miniList;
		for (int i = 0; i < mapZSize; i++){
			miniList = new List<int>();
			for (int j = 0; j < mapXSize; j++) {
				miniList.Add(defaultValueIn);
			}
			infoGraphicTexturePositions.Add(miniList);
		}
		Debug.Log("CityMapInfoGraphicScript.ResetInfoGraphicTextureInts.");
	}
	
	/// <summary>
	/// The first argument picks the outer list, the one per z row, and the second picks the entry
	/// inside it.
	/// </summary>
	public void SetInfoGraphicTextureInt (int xPosIn, int zPosIn, int intValueIn) {
		infoGraphicTexturePositions[xPosIn][zPosIn] = intValueIn;
	}
	
	/// <summary>
	/// infoTypeIn uses the infoGraphicType ordinals 0 to 6, and any other value builds nothing. For
	/// a 7 by 7 map at 256 pixels per cell, the texture is 1792 pixels square.
	/// </summary>
	public void BuildCityMapInfoGraphicTexture (int infoTypeIn) {
		int texWidth = infoGraphicTilePixelSize * mapXSize;
		int texHeight = infoGraphicTilePixelSize * mapZSize;
		Debug.Log("MouseMapScript.BuildCityMapTexture. Map text width: " + texWidth + " height: " + texHeight);
		
		if (infoTypeIn == 0) {
			//Show Vigilante
			Debug.Log("MouseMapScript.BuildCityMapTexture. Show Vigilantes");
			
			// Replaces the reference without destroying the previous texture;
			// HandleInfoGraphicGeneration destroys it before calling a Generate method.
			otherInfoTexture = new Texture2D(texWidth, texHeight);
			
			//fill background with fogofwar
			for ( int i = 0; i < mapZSize; i++) {
				for ( int j = 0; j < mapXSize; j++) {
					// Code row i is painted at texture y = (mapZSize - 1 - i) * tile size, because
					// texture y runs from the bottom. Row 0 of a 7-row map therefore lands at y =
					// 1536, the top band.
					Color[] pixelsColor32 = infoGraphicTextures[0].GetPixels(0,0,infoGraphicTilePixelSize, infoGraphicTilePixelSize);
					otherInfoTexture.SetPixels(j * infoGraphicTilePixelSize, 
					                            (mapZSize-1-i) * infoGraphicTilePixelSize, 
					                            infoGraphicTilePixelSize, 
					                            infoGraphicTilePixelSize, 
					                            pixelsColor32);
				}
			}
			
			for ( int i = 0; i < mapZSize; i++) {
				for ( int j = 0; j < mapXSize; j++) {
					// Offsets of 80 center the 96-pixel icon in a 256-pixel cell, since 80 + 96 +
					// 80 = 256.
					if (infoGraphicTexturePositions[i][j] == 2) {
						Color[] pixelsColor32 = possibleAllyGraphic.GetPixels(0,0,96,96);
						otherInfoTexture.SetPixels((j * infoGraphicTilePixelSize) + 80, 
						                           (mapZSize-1-i) * infoGraphicTilePixelSize +80, 
						                           96, 
						                           96, 
						                           pixelsColor32);
					}
				}
			}
			
			// Apply uploads the SetPixels changes to the GPU, and without it the material would
			// show an unchanged texture.
			otherInfoTexture.Apply();
			// This sets the shared material, so every renderer using that material shows the new
			// texture.
			allOtherInfoMeshRenderer.sharedMaterials[0].mainTexture = otherInfoTexture;
			allOtherInfoMeshRenderer.sharedMaterials[0].SetTextureScale("_MainTex", new Vector2(1,1));
			
			allOtherInfoMeshRenderer.enabled = true;
			
			
		}else if (infoTypeIn == 1) {
			//Show Gang Ownership
			Debug.Log("MouseMapScript.BuildCityMapTexture. Show Tile Ownership");
			
			tileOwnerShipTexture = new Texture2D(texWidth, texHeight);
			
			//fill background with fogofwar
			for ( int i = 0; i < mapZSize; i++) {
				for ( int j = 0; j < mapXSize; j++) {
					Color[] pixelsColor32 = infoGraphicTextures[0].GetPixels(0,0,infoGraphicTilePixelSize, infoGraphicTilePixelSize);
					tileOwnerShipTexture.SetPixels(j * infoGraphicTilePixelSize, 
					                        (mapZSize-1-i) * infoGraphicTilePixelSize, 
					                        infoGraphicTilePixelSize, 
					                        infoGraphicTilePixelSize, 
					                        pixelsColor32);
				}
			}
			
			for ( int i = 0; i < mapZSize; i++) {
				for ( int j = 0; j < mapXSize; j++) {
					// The 64-pixel ownership icon sits at offset 192 in y, which puts it in the
					// top-left corner of its cell because 192 + 64 = 256.
					Color[] pixelsColor32 = tileOwnershipInfoGraphics[infoGraphicTexturePositions[i][j]].GetPixels(0,0,64,64);
					tileOwnerShipTexture.SetPixels(	(j * infoGraphicTilePixelSize), 
					                        		(mapZSize-1-i) * infoGraphicTilePixelSize + 192, 
									                 64, 
					                        		64, 
					                       			 pixelsColor32);
				}
			}
			
			tileOwnerShipTexture.Apply();
			// The ownership overlay has its own renderer and material, so it is drawn apart from
			// the other overlay.
			tileOwnershipInfoMeshRenderer.sharedMaterials[0].mainTexture = tileOwnerShipTexture;
			tileOwnershipInfoMeshRenderer.sharedMaterials[0].SetTextureScale("_MainTex", new Vector2(1,1));
			
			tileOwnershipInfoMeshRenderer.enabled = true;
			
		}else if (infoTypeIn == 2) {
			//Show Danger Level
			Debug.Log("MouseMapScript.BuildCityMapTexture. Show DangerLevel");
			
			otherInfoTexture = new Texture2D(texWidth, texHeight);
			
			//fill background with fogofwar
			for ( int i = 0; i < mapZSize; i++) {
				for ( int j = 0; j < mapXSize; j++) {
					Color[] pixelsColor32 = infoGraphicTextures[0].GetPixels(0,0,infoGraphicTilePixelSize, infoGraphicTilePixelSize);
					otherInfoTexture.SetPixels(j * infoGraphicTilePixelSize, 
					                           (mapZSize-1-i) * infoGraphicTilePixelSize, 
					                           infoGraphicTilePixelSize, 
					                           infoGraphicTilePixelSize, 
					                           pixelsColor32);
				}
			}
			
			for ( int i = 0; i < mapZSize; i++) {
				for ( int j = 0; j < mapXSize; j++) {
					// Offsets of 64 center the 128-pixel icon in a 256-pixel cell; the code read
					// here indexes dangerLevelInfoGraphics directly.
					Color[] pixelsColor32 = dangerLevelInfoGraphics[infoGraphicTexturePositions[i][j]].GetPixels(0,0,128,128);
					otherInfoTexture.SetPixels((j * infoGraphicTilePixelSize) + 64, 
					                            (mapZSize-1-i) * infoGraphicTilePixelSize + 64, 
					                            128, 
					                            128, 
					                            pixelsColor32);
				}
			}
			
			otherInfoTexture.Apply();
			allOtherInfoMeshRenderer.sharedMaterials[0].mainTexture = otherInfoTexture;
			allOtherInfoMeshRenderer.sharedMaterials[0].SetTextureScale("_MainTex", new Vector2(1,1));
			
			allOtherInfoMeshRenderer.enabled = true;
			
		}else if (infoTypeIn == 3) {
			//Show Crime Rate
			Debug.Log("MouseMapScript.BuildCityMapTexture. Show Crime Rate");
			
			otherInfoTexture = new Texture2D(texWidth, texHeight);
			
			//fill background with fogofwar
			for ( int i = 0; i < mapZSize; i++) {
				for ( int j = 0; j < mapXSize; j++) {
					Color[] pixelsColor32 = infoGraphicTextures[0].GetPixels(0,0,infoGraphicTilePixelSize, infoGraphicTilePixelSize);
					otherInfoTexture.SetPixels(j * infoGraphicTilePixelSize, 
					                     (mapZSize-1-i) * infoGraphicTilePixelSize, 
					                      infoGraphicTilePixelSize, 
					                       infoGraphicTilePixelSize, 
					                       pixelsColor32);
				}
			}
			
			for ( int i = 0; i < mapZSize; i++) {
				for ( int j = 0; j < mapXSize; j++) {
					// Indexes crimeRateInfoGraphics with codes 0 to 5 from
					// GenerateCrimeRateInfoGraphic.
					Color[] pixelsColor32 = crimeRateInfoGraphics[infoGraphicTexturePositions[i][j]].GetPixels(0,0,128,128);
					otherInfoTexture.SetPixels((j * infoGraphicTilePixelSize) + 64, 
					                                (mapZSize-1-i) * infoGraphicTilePixelSize + 64, 
					                                128, 
					                                128, 
					                                pixelsColor32);
				}
			}
			
			otherInfoTexture.Apply();
			allOtherInfoMeshRenderer.sharedMaterials[0].mainTexture = otherInfoTexture;
			allOtherInfoMeshRenderer.sharedMaterials[0].SetTextureScale("_MainTex", new Vector2(1,1));
			
			allOtherInfoMeshRenderer.enabled = true;
			
		}else if (infoTypeIn == 4) {
			//Show Tile Wealth
			Debug.Log("MouseMapScript.BuildCityMapTexture. Show Crime Rate");
			
			otherInfoTexture = new Texture2D(texWidth, texHeight);
			
			//fill background with fogofwar
			for ( int i = 0; i < mapZSize; i++) {
				for ( int j = 0; j < mapXSize; j++) {
					Color[] pixelsColor32 = infoGraphicTextures[0].GetPixels(0,0,infoGraphicTilePixelSize, infoGraphicTilePixelSize);
					otherInfoTexture.SetPixels(j * infoGraphicTilePixelSize, 
					                           (mapZSize-1-i) * infoGraphicTilePixelSize, 
					                           infoGraphicTilePixelSize, 
					                           infoGraphicTilePixelSize, 
					                           pixelsColor32);
				}
			}
			
			for ( int i = 0; i < mapZSize; i++) {
				for ( int j = 0; j < mapXSize; j++) {
					// Indexes tileWealthInfoGraphics with a tile's difficulty or with 0.
					Color[] pixelsColor32 = tileWealthInfoGraphics[infoGraphicTexturePositions[i][j]].GetPixels(0,0,128,128);
					otherInfoTexture.SetPixels((j * infoGraphicTilePixelSize) + 64, 
					                                (mapZSize-1-i) * infoGraphicTilePixelSize + 64, 
					                                128, 
					                                128, 
					                                pixelsColor32);
				}
			}
			
			otherInfoTexture.Apply();
			allOtherInfoMeshRenderer.sharedMaterials[0].mainTexture = otherInfoTexture;
			allOtherInfoMeshRenderer.sharedMaterials[0].SetTextureScale("_MainTex", new Vector2(1,1));
			
			allOtherInfoMeshRenderer.enabled = true;
			
		}else if (infoTypeIn == 5) {
			//Show Gang Leaders
			Debug.Log("MouseMapScript.BuildCityMapTexture. Show Gang Leaders");						
			otherInfoTexture = new Texture2D(texWidth, texHeight);						
			//fill background with fogofwar
			for ( int i = 0; i < mapZSize; i++) {
				for ( int j = 0; j < mapXSize; j++) {
					Color[] pixelsColor32 = infoGraphicTextures[0].GetPixels(0,0,infoGraphicTilePixelSize, infoGraphicTilePixelSize);
					otherInfoTexture.SetPixels(j * infoGraphicTilePixelSize, 
					                           (mapZSize-1-i) * infoGraphicTilePixelSize, 
					                           infoGraphicTilePixelSize, 
					                           infoGraphicTilePixelSize, 
					                           pixelsColor32);
				}
			}			
			for ( int i = 0; i < mapZSize; i++) {
				for ( int j = 0; j < mapXSize; j++) {
					// Indexes gangAssetsInfoGraphics with codes 0 to 2 and centers the 96-pixel
					// icon.
					Color[] pixelsColor32 = gangAssetsInfoGraphics[infoGraphicTexturePositions[i][j]].GetPixels(0,0,96,96);
					otherInfoTexture.SetPixels((j * infoGraphicTilePixelSize) + 80, 
					                                (mapZSize-1-i) * infoGraphicTilePixelSize + 80, 
					                                96, 
					                                96, 
					                                pixelsColor32);
				}
			}			
			otherInfoTexture.Apply();
			allOtherInfoMeshRenderer.sharedMaterials[0].mainTexture = otherInfoTexture;
			allOtherInfoMeshRenderer.sharedMaterials[0].SetTextureScale("_MainTex", new Vector2(1,1));			
			allOtherInfoMeshRenderer.enabled = true;
			
		}else if (infoTypeIn == 6) {
			//Show Racket Bases
			Debug.Log("MouseMapScript.BuildCityMapTexture. Show Rackets");						
			otherInfoTexture = new Texture2D(texWidth, texHeight);						
			//fill background with fogofwar
			for ( int i = 0; i < mapZSize; i++) {
				for ( int j = 0; j < mapXSize; j++) {
					Color[] pixelsColor32 = infoGraphicTextures[0].GetPixels(0,0,infoGraphicTilePixelSize, infoGraphicTilePixelSize);
					otherInfoTexture.SetPixels(j * infoGraphicTilePixelSize, 
					                           (mapZSize-1-i) * infoGraphicTilePixelSize, 
					                           infoGraphicTilePixelSize, 
					                           infoGraphicTilePixelSize, 
					                           pixelsColor32);
				}
			}			
			for ( int i = 0; i < mapZSize; i++) {
				for ( int j = 0; j < mapXSize; j++) {
					// Indexes racketInfoGraphics with code 0 or 1, so the list needs an icon at
					// index 0 even for tiles that have no racket.
					Color[] pixelsColor32 = racketInfoGraphics[infoGraphicTexturePositions[i][j]].GetPixels(0,0,96,96);
					otherInfoTexture.SetPixels((j * infoGraphicTilePixelSize) + 80, 
					                                (mapZSize-1-i) * infoGraphicTilePixelSize + 80, 
					                                96, 
					                                96, 
					                                pixelsColor32);
				}
			}			
			otherInfoTexture.Apply();
			allOtherInfoMeshRenderer.sharedMaterials[0].mainTexture = otherInfoTexture;
			allOtherInfoMeshRenderer.sharedMaterials[0].SetTextureScale("_MainTex", new Vector2(1,1));			
			allOtherInfoMeshRenderer.enabled = true;
		}
	}
}
