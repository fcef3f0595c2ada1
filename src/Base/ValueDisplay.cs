/*
 * Shows numbers that float up and fade near a point, such as damage values, using a ring of slots.
 * Add either starts a new value in the current slot or sums into it while that slot's time
 * remains, UpdateTime counts every slot down, and Draw renders the live slots. Once the current
 * slot stops accumulating, Draw moves on to the next slot so later values appear elsewhere.
 * f_addedSinceLastDraw records whether Add ran since the last Draw.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Base
{
	#region Value Display Struct
	public struct ValueDisplayStruct
	{
		public int Value;
		public float PendingTime;
		public Point Offset;
		public ValueDisplayStruct(int a_value, float a_pendingTime, Point a_offset)
		{
			Value = a_value;
			PendingTime = a_pendingTime;
			Offset = a_offset;
		}
	}
	#endregion
	//--------------------------------------------------------------------
	#region Value Display Class
	public class ValueDisplay
	{
		//--------------------------------------------------------------------
		int f_nbValues;
		/// <summary>
		/// Each slot's PendingTime starts at display time plus accumulation time; the part above
		/// display time is the window in which further Adds are summed.
		/// </summary>
		ValueDisplayStruct[] f_valuesToDisplay;
		float f_valueDisplayTimeMs;

		float f_extraAccumulatingTimeMs;

		bool f_addedSinceLastDraw;

		int f_displayRadius;
		float f_scaleFactor;

		int f_indexToUpdate;
		//--------------------------------------------------------------------
		public ValueDisplay(int a_nbValues, int a_startValueIndex, float a_valueDisplayTimeMs, float a_accuTimeMs, int a_displayRadius, float a_scaleFactor)
		{
			f_nbValues = a_nbValues;
			f_valueDisplayTimeMs = a_valueDisplayTimeMs;
			f_extraAccumulatingTimeMs = a_accuTimeMs;
			f_displayRadius = a_displayRadius;
			f_scaleFactor = a_scaleFactor;
			f_valuesToDisplay = new ValueDisplayStruct[f_nbValues];
			// A start index outside the slot count leaves the index at 0.
			if(f_nbValues > a_startValueIndex)
				f_indexToUpdate = a_startValueIndex;
		}
		//--------------------------------------------------------------------
		static Point OFFSET = new Point(-20, -10);
		static Point CIRCLE_OFFSET = new Point(0, -20);
		static float SPEED = 0.03f;
		//--------------------------------------------------------------------
		public void Add(int a_value)
		{
			if (f_valuesToDisplay[f_indexToUpdate].PendingTime <= 0)
			{
				// Slots are spread along a half circle: slot 0 at angle π (left), the last at 0
				// (right). Example with 3 slots and radius 30: slot 1 gets angle π/2 and offset
				// (-20, -40), as -30·sin plus OFFSET.Y gives -40; y is negated so the arc rises
				// above the point.
				double angle = (f_nbValues == 1) ? 0 : ((f_nbValues - 1 - f_indexToUpdate) * Math.PI / (f_nbValues - 1));
				Point offset;
				if (f_displayRadius != 0)
				{
					offset = new Point((int)(f_displayRadius * (float)Math.Cos(angle) + OFFSET.X), (int)(-f_displayRadius * (float)Math.Sin(angle) + OFFSET.Y));
				}
				else
					offset = new Point(OFFSET.X, CIRCLE_OFFSET.Y + OFFSET.Y);

				f_valuesToDisplay[f_indexToUpdate] = new ValueDisplayStruct(a_value, f_valueDisplayTimeMs + f_extraAccumulatingTimeMs, offset);
			}
			else
			{
				// While the slot is still counting down the value is summed, e.g. three hits of 5
				// within the window show 15.
				f_valuesToDisplay[f_indexToUpdate].Value += a_value;
			}

			f_addedSinceLastDraw = true;
		}
		//--------------------------------------------------------------------
		void GoToNextIndex()
		{
			if (f_indexToUpdate >= f_nbValues - 1)
				f_indexToUpdate = 0;
			else
				++f_indexToUpdate;
		}
		//--------------------------------------------------------------------
		public void UpdateTime(GameTime gameTime)
		{
			for (int i = 0; i < f_nbValues; ++i)
			{
				if (f_valuesToDisplay[i].PendingTime > 0)
				{
					// Subtracts the whole milliseconds of the frame; slots at zero or below stay
					// as they are.
					f_valuesToDisplay[i].PendingTime -= gameTime.ElapsedGameTime.Milliseconds;
				}
			}
		}
		public void Draw(DisplayWindow a_displayWindow, SpriteBatch a_spriteBatch, SpriteFont a_font, Color a_colorToDisplay, Point a_position, string a_unitStr)
		{
			bool currentSlotShown = false;

			//Display all values
			for (int i = 0; i < f_nbValues; ++i)
			{
				// The current slot is drawn only when no Add arrived since the last Draw or its
				// time has dropped below display time; its time is then capped to display time so
				// the fade starts full, and the index moves on.
				if (i != f_indexToUpdate)
				{
					DrawValue(i, a_displayWindow, a_spriteBatch, a_font, a_colorToDisplay, a_position, a_unitStr);
				}
				//It's the value to update, which is being displayed
				else if (f_valuesToDisplay[i].PendingTime > 0)
				{
					//If it currently accumulates OR
					//If it accumulates in the past and just been regenerated
					if (!f_addedSinceLastDraw || f_valuesToDisplay[i].PendingTime < f_valueDisplayTimeMs)
					{
						//Reset Clock if it totally finishes its accumulations
						if (f_valuesToDisplay[i].PendingTime > f_valueDisplayTimeMs)
							f_valuesToDisplay[i].PendingTime = f_valueDisplayTimeMs;

						DrawValue(i, a_displayWindow, a_spriteBatch, a_font, a_colorToDisplay, a_position, a_unitStr);
						currentSlotShown = true;
					}
				}
			}

			if (currentSlotShown)
				GoToNextIndex();

			// Clearing this flag lets the next Draw see whether Add was called in between.
			f_addedSinceLastDraw = false;
		}

		public void DrawValue(int i, DisplayWindow a_displayWindow, SpriteBatch a_spriteBatch, SpriteFont a_font, Color a_colorToDisplay, Point a_position, string a_unitStr)
		{
			if (f_valuesToDisplay[i].PendingTime > 0)
			{
				// The check below also hides -1 and 1.
				int value = f_valuesToDisplay[i].Value;

				//To Prevent from showing 0 damages
				if (value < 2 && value > -2) return;

				float t = f_valuesToDisplay[i].PendingTime;
				Point offset = f_valuesToDisplay[i].Offset;
				// Over the display time the scale shrinks from f_scaleFactor to 0.7 of it and
				// alpha falls from 1.5 to 0.5; with 1000 ms display and t of 500, scale is 0.85 of
				// the factor and alpha is 1.0.
				float scale = f_scaleFactor * (1f - 0.3f * (((f_valueDisplayTimeMs - t) / f_valueDisplayTimeMs)));
				float alpha = t / f_valueDisplayTimeMs + 0.5f;
				Rectangle placeRect = new Rectangle(a_position.X + offset.X, a_position.Y + offset.Y, 0, 0);

				// When a window is given, the point is mapped through it before drawing.
				if (a_displayWindow != null)
					a_displayWindow.TransformSpriteRectangle(placeRect, out placeRect, false);

				a_colorToDisplay = a_colorToDisplay * alpha;

				// Rises 0.03 pixel per elapsed millisecond, e.g. 30 pixels after one second.
				float deltaSlide = (f_valueDisplayTimeMs - t) * SPEED;

				a_spriteBatch.DrawString(a_font, value.ToString() + a_unitStr, new Vector2(placeRect.X, placeRect.Y - deltaSlide),
					 a_colorToDisplay, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0);
			}
		}
		//--------------------------------------------------------------------
	}
	#endregion
}
