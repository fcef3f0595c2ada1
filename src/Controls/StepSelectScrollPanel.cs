/*
 * Menu panel whose selection moves one fixed-height step at a time. Input builds up a fractional
 * offset in the tracker, and when it crosses a step the selected index moves by one. The index is
 * clamped to the rows the canvas height holds, and OffsetY becomes index times step. The panel
 * keeps the tracker's canvas size matched to its children and draws them shifted up by that
 * offset. Adding, removing or changing items reselects through SelectedItemIndex, which raises
 * SelectionChanged.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using Base;

namespace Controls
{
    #region StepSelectScrollingPanelControl Class
    /// <summary>
    /// Specialized PanelControl which scrolls its children
    /// up and down as the user spins the scroll wheel on their mouse/keyboard
    /// </summary>
    public class StepSelectScrollingPanelControl : PanelControl
    {
        #region Private Members
        private StepSelectScrollTracker scrollTracker;
        #endregion
        //--------------------------------------------------------------------
        #region Initialisation
        /// <summary>
        /// Constructs a new panel with no spacing or alignment
        /// </summary>
        public StepSelectScrollingPanelControl(GraphicsDevice a_graphicsDevice, int a_step, int a_initialSelectedIndex)
        {
            // The step is a row height in pixels and must be non-zero, since row counts divide by
            // it.
            scrollTracker = new StepSelectScrollTracker(a_graphicsDevice, a_step, a_initialSelectedIndex);
        }
        #endregion
        //--------------------------------------------------------------------
        #region Methods
		//--------------------------------------------------------------------
        public virtual void OnItemAdded(object sender, EventArgs e)
        {
            // The canvas size is refreshed first because the selection is clamped against the row
            // count it gives, so the new index isn't cut back to the old last row; e must be an
            // ItemAddedEventArgs or the cast throws.
            UpdateCanvasSize();
            ScrollTracker.OnItemAdded(((ItemAddedEventArgs)e).IndexInControl);
        }
		//--------------------------------------------------------------------
        public virtual void OnItemRemoved(object sender, EventArgs e)
        {
            ScrollTracker.OnItemRemoved();
        }
		//--------------------------------------------------------------------
        public virtual void OnItemChanged(object sender, EventArgs e)
        {
            ScrollTracker.OnItemChanged();
        }
		//--------------------------------------------------------------------
		#endregion
		//--------------------------------------------------------------------
		#region Update and Draw methods
        public override void Update(GameTime gametime)
        {
            UpdateCanvasSize();

            scrollTracker.Update(gametime);
            base.Update(gametime);
        }
        //--------------------------------------------------------------------
        private void UpdateCanvasSize()
        {
            Vector2 size = ComputeSize();
            scrollTracker.CanvasRect.Width = (int)size.X;
            scrollTracker.CanvasRect.Height = (int)size.Y;
        }
		//--------------------------------------------------------------------
        public override void HandleInput(InputState input, PlayerIndex a_controllingPlayer)
        {
            scrollTracker.HandleInput(input, a_controllingPlayer);
            base.HandleInput(input, a_controllingPlayer);
        }
        //--------------------------------------------------------------------
        public override void Draw(DrawContext context)
        {
            // Example: panel at y 100, step 40 and item 3 selected give an offset of 100 - 120 =
            // -20.
            context.DrawOffset.Y = Position.Y - scrollTracker.OffsetY;
            base.Draw(context);
        }
		//--------------------------------------------------------------------		
		public StepSelectScrollTracker ScrollTracker
        {
            get { return scrollTracker; }
        }
        //--------------------------------------------------------------------
		#endregion
    }
	//--------------------------------------------------------------------
	#endregion
	//--------------------------------------------------------------------
    #region Step Select Scroll Tracker Class
    public class StepSelectScrollTracker
    {
        #region Public Members
        /// <summary>
        /// Only Height is read here, to count rows; the panel writes both Width and Height.
        /// </summary>
        public Rectangle CanvasRect;
        public float OffsetY;
        #endregion

        #region Private Members
        int step;

        int selectedItemIndex;

        // The menu entry keybindings.
        Keys upKey = Keys.Up;
        Keys downKey = Keys.Down;

        // Whether the DPad up/down also scrolls
        bool interpretDPad = false;

		EventHandler selectionChangedEvent;
        #endregion

        /// <summary>
        /// Progress toward the next step, driven by HandleInput and brought back into 0..step by
        /// Update.
        /// </summary>
        float yOffset = 0;

        #region Initialization
        /// <summary>
        /// Constructs a new panel with no spacing or alignment
        /// </summary>
        public StepSelectScrollTracker(GraphicsDevice a_graphicsDevice, int a_step, int a_initialSelectedIndex)
        {
            // Stored without clamping or raising the event, and OffsetY stays 0 until the index is
            // next set.
            selectedItemIndex = a_initialSelectedIndex;
            step = a_step;
        }
        #endregion

        #region Public Methods
        public void OnItemAdded(int a_indexInControl)
        {
            SelectedItemIndex = a_indexInControl;
        }

        public void OnItemRemoved()
        {
            // With few rows the selection goes back to the first one.
            if (IsCanvasSmallerThanView())
            {
                SelectedItemIndex = 0;
            }
            else
            {
                // Reassigning the same index still reclamps it against the current height and
                // raises the event.
                if (SelectedItemIndex == ItemIndexMax)
                    SelectedItemIndex -= 1;
                else
                    SelectedItemIndex = SelectedItemIndex;
            }
        }

        public void OnItemChanged()
        {
            SelectedItemIndex = SelectedItemIndex;
        }
        private bool IsCanvasSmallerThanView()
        {
            // True when the canvas is at most two steps high, e.g. heights up to 80 for step 40.
            return (CanvasRect.Height - step) <= step;
        }
        #endregion

        #region Update and Draw methods
        public void Update(GameTime gametime)
        {
            // At most one row moves per call and the remainder is kept. Example with step 40: 45
            // moves to the next row and leaves 5, while -10 moves to the previous row and leaves
            // 30. The sound plays even when the clamp leaves the index unchanged.
            if (yOffset > step)
            {
                SelectedItemIndex += 1;
                yOffset %= step;

				BaseAudio.Instance.PlaySoundEffect(2);
            }
            else if (yOffset < 0)
            {
                SelectedItemIndex -= 1;
                yOffset = -yOffset;
                yOffset %= step;
                yOffset = step - yOffset;

				BaseAudio.Instance.PlaySoundEffect(2);
            }
        }
        //--------------------------------------------------------------------
        public void HandleInput(InputState input, PlayerIndex a_controllingPlayer)
        {
            if (input == null)
                throw new ArgumentNullException("input");

            // get current input states
            int playerIndex = (int)a_controllingPlayer;
            KeyboardState kbCurrentState = input.CurrentKeyboardStates[playerIndex];
            GamePadState gpCurrentState = input.CurrentGamePadStates[playerIndex];

            // Full tilt gives 7, and 0.75 of that is 5.25 per call, so with step 40 eight calls in
            // a row reach 42 and move down one row; up gives a negative change and moves toward
            // lower indices. Keys.Up and Keys.Down are checked besides the bound keys, and a later
            // check overrides an earlier one, so down wins over up and the DPad wins over both.
            float pixelsPerCall = 7f;
            // the movement caused by using the left thumbstick
            float upAmount = pixelsPerCall * gpCurrentState.ThumbSticks.Left.Y;
            // overwrite upAmount by using keyboard up/down keys
            if (kbCurrentState.IsKeyDown(upKey) || kbCurrentState.IsKeyDown(Keys.Up))
            {
                upAmount = pixelsPerCall * 1;
            }
            if (kbCurrentState.IsKeyDown(downKey) || kbCurrentState.IsKeyDown(Keys.Down))
            {
                upAmount = pixelsPerCall * -1;
            }
            // overwrite upAmount by using DPad up/down
            if (InterpretDPad)
            {
                if (gpCurrentState.IsButtonDown(Buttons.DPadUp))
                {
                    upAmount = pixelsPerCall * 1;
                }
                if (gpCurrentState.IsButtonDown(Buttons.DPadDown))
                {
                    upAmount = pixelsPerCall * -1;
                }
            }
            // aggregate the element
            yOffset -= 0.75f * upAmount;
        }
		public int SelectedItemIndex
        {
			get { return selectedItemIndex; }
			
            set
            {
                int newValue = value;
				// Every set clamps to 0..ItemIndexMax, moves OffsetY to index times step and
				// raises SelectionChanged with a null sender, even when the index doesn't change.
				ClampValue(ref newValue, 0, ItemIndexMax);

				selectedItemIndex = newValue;

                OffsetY = step * (selectedItemIndex);
				
				if(null != selectionChangedEvent)
					selectionChangedEvent(null, EventArgs.Empty);
            }
        }
		void ClampValue(ref int a_value, int a_min, int a_max)
		{
			if(a_value < a_min)
				a_value = a_min;
			if(a_value > a_max)
				a_value = a_max;				
		}
		
		#region Scroll tracker properties
		int ItemIndexMax
		{
			get {
				// Counts the rows that fit whole in the canvas, minus one: height 130 with step 40
				// gives 3 rows and a max index of 2, and an empty canvas gives 0.
				int rowCount = CanvasRect.Height / step;		
				return rowCount != 0 ? rowCount - 1 : 0;
			}
		}
		public bool InterpretDPad
		{
			get { return interpretDPad; }
			set { interpretDPad = value; }
		}
		public Keys UpKey
		{
			get { return upKey; }
			set { upKey = value; }
		}
		public Keys DownKey
		{
			get { return downKey; }
			set { downKey = value; }
		}
		public event EventHandler SelectionChanged
		{
			add { selectionChangedEvent += value; } // Should be careful to remove eventhandler with -= operator
			remove { selectionChangedEvent -= value; }
		}
		#endregion
		#endregion
    }
	#endregion
}
