using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Keeps a rolling window of bar heights and redraws them as one-pixel-wide red columns on a
/// 128x128 texture every frame.
/// 
/// Gui graph script.
/// 
/// Created by referencing http://www.unifycommunity.com/wiki/index.php?title=DrawingOnTextures
/// </summary>
[System.Serializable]
public class GuiGraphScript : MonoBehaviour
{
	public Texture2D texture;  
	
	public int graphWidth = 120;
	public int graphHeight = 100;
	
	public int graphXOffset = 10;
	public int graphYOffset = 10;
	
	public Array graphData = new Array();
	public int graphDataLength = 100;
	
	public int upperBoundFlow = 25;
	public int lowerBoundFlow = 25;
	
	public virtual void Start ()
	{
		// The texture size is fixed at 128 regardless of graphWidth/graphHeight, so offsets plus
		// sizes must stay under 128 for the axes and bars to stay on the texture.
		texture = new Texture2D(128,128);
		guiTexture.texture = texture;
		
		for (int y = 0; y < texture.height; y++) 
		{
			for (int x = 0; x < texture.width; x++) 
			{
				Color color = Color.white;
				color.a = 0.1f;
				texture.SetPixel (x, y, color);
			}
		}

		
		// DRAW X-AXIS
		for (int x = graphXOffset; x < graphWidth; x++) 
		{
			Color color = Color.black;
			color.a = 1f;
			texture.SetPixel (x, graphYOffset, color);
		}
		
		// DRAW Y-AXIS
		for (int y = graphYOffset; y < graphHeight; y++) 
		{
			Color color = Color.black;
			color.a = 1f;
			texture.SetPixel (graphXOffset, y, color);
		}
		
		texture.Apply();
		
		// SET ARRAY DATA TO AVOID ERROR OF EMPTY ARRAY DUE TO CHECK OF DATA INSIDE UPDATE FUNCTION
		for (int i = 0; i < graphDataLength; i++)
		{
			// Seeds graphDataLength entries so the first Update has bars to draw and
			// AddPlotPoint's shift/push keeps the window at a constant length.
			graphData[i] = 15;		// SET DEFAULT DATA
		}
	}
	
	public virtual void Update ()
	{
		for (int y = 0; y < texture.height; y++) 
		{
			for (int x = 0; x < texture.width; x++) 
			{
				Color color = Color.white;
				color.a = 0.1f;
				texture.SetPixel (x, y, color);
			}
		}

		
		// DRAW X-AXIS
		for (int x = graphXOffset; x < graphWidth; x++) 
		{
			Color color = Color.black;
			color.a = 1f;
			texture.SetPixel (x, graphYOffset, color);
		}
		
		// DRAW Y-AXIS
		for (int y = graphYOffset; y < graphHeight; y++) 
		{
			Color color = Color.black;
			color.a = 1f;
			texture.SetPixel (graphXOffset, y, color);
		}
		
		// DRAW FLOW DATA
		int x2 = graphXOffset+1;
		int y2 = graphYOffset+1;
		int  count1 = 0;
		
		// Walks graphWidth - 1 columns from just right of the y-axis; with width 120 and 100 data
		// points only the first 100 columns get bars.
		for (int x = x2; x < x2 + graphWidth - 1; x++)
		{
			// DRAW DATA
			if (count1 < graphData.length)
			{
				// Bars start one pixel above the x-axis so the axis line is not overwritten.
				DrawBar(x, y2, (int)graphData[count1]);
				
				count1++;	
			}
		}
		
		texture.Apply();
	}
	
	public virtual void DrawFlowLines (int xStart, int yStart)
	{
		while (true)
		{
			if (xStart > graphWidth)
				break;
			if (yStart > graphHeight)
				break;
			
			// DRAW UPPER BOUNDARY
			Color color = Color.green;
			color.a = 1f;
			texture.SetPixel (xStart, yStart, color);
			
			xStart++;
			yStart++;
		}
	}
	
	public virtual void DrawBar (int xStart, int yStart, int data)
	{
		int count = yStart;
		
		for (int i = 0; i<data; i++)
		{
			Color color = Color.red;
			color.a = 1f;
			texture.SetPixel (xStart, count, color);
			
			count++;
		}
	}
	
	public virtual void AddPlotPoint (int newData)
	{
		// ADD DATA POINT
		graphData.shift();
		graphData.push(newData);
	}
}
