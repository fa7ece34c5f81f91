/*
 * Plain data holder that pairs tooltip text with a size position and a sprite position, all public
 * fields filled in by its constructors.
 */
using UnityEngine;

public class TooltipObject {
	public string tooltipText;
	public int tooltipSizePosition;
	public int tooltipSpritePosition;


	public TooltipObject(string tooltipTextIn, int tooltipSizePositionIn){
		this.tooltipText = tooltipTextIn;
		this.tooltipSizePosition = tooltipSizePositionIn;
		// When no sprite position is given, it is stored as -1 rather than 0.
		this.tooltipSpritePosition = -1;
	}

	public TooltipObject(string tooltipTextIn, int tooltipSizePositionIn, int tooltipSpritePosIn){
		this.tooltipText = tooltipTextIn;
		this.tooltipSizePosition = tooltipSizePositionIn;
		this.tooltipSpritePosition = tooltipSpritePosIn;
	}
}
