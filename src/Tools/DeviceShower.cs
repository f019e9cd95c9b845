namespace MELTAZA.ELNOREN.Tools
{
	using System;
    using MELTAZA.ELNOREN;
    using MELTAZA.ELNOREN.Forms.Controls;
	using MELTAZA.ELNOREN.Forms.Controls.CPlusPlusTypes;

	/// <summary>
    ///   Class <c>DeviceShower</c> provides wrapper methods/properties for GeoModeller 
	///   that are useful for the display of a device within the UI
    /// </summary>
    public class DeviceShower
    {
        private GeoModeller geoModeller;

        public DeviceShower()
		{
            /* At construction, the GeoModeller instance is not instantiated. */
		}

        /// <summary>
        ///   Property that identifies the geomodeller instance associated with this class
        /// </summary>
        public GeoModeller GM
		{
			get 
            { 
                return this.geoModeller; 
            }

            set
			{ 
                this.geoModeller = value; 
            }
		}

        /// <summary>
        ///   Property that controls the 3D polygon drawing style.  Wire-frame polygons are
        ///   drawn if SurfaceAppearance is 0, filled reduction polygons, if SurfaceAppearance
        ///   is 1, and drape, if SurfaceAppear is 2.
        /// </summary>
        public int SurfaceAppearance
		{
            // These setters call GM directly and fail if GM has not been set. Only the polyline
            // methods check for null.
            set { this.geoModeller.SetSurfaceAppearance(value); }
		}

        /// <summary>
        ///   Property that sets the 3D polygon display's background colour, by
        ///   using the System.Drawing.Color.* enumeration.
        /// </summary>
        public System.Drawing.Color BackgroundColour
        {
            // Each channel is scaled from 0–255 to 0.0–1.0; for example, 255 gives 1.0 and 128
            // about 0.502. Alpha is not passed on.
            set { geoModeller.SetColour(0, value.R / 255.0, value.G / 255.0, value.B / 255.0, ""); }
        }

        public MouseMode LButtonMode
        {
            set { geoModeller.SetLButtonMode(value); }
        }

        public int TrackMode
        {
            get { return this.geoModeller.GetTrackMode(); }
            set { this.geoModeller.SetTrackMode(value); }
        }

        public MELTAZA.ELNOREN.Direction CameraOrientation
        {
            get { return this.geoModeller.GetCameraOrientation(); }
            set { this.geoModeller.SetCameraOrientation(value); }
        }

        public double DisplayZHeightAdjustment
        {
            get { return this.geoModeller.GetDisplayZHeightAdjustment(); }
            set { this.geoModeller.SetDisplayZHeightAdjustment(value); }
        }

        public int DisplayReductionLines
        {
            get { return this.geoModeller.GetDisplayReductionLines(); }
            set { this.geoModeller.SetDisplayReductionLines(value); }
        }

        public int DisplayReductionLineType
        {
            get { return this.geoModeller.GetDisplayReductionLineType(); }
            set { this.geoModeller.SetDisplayReductionLineType(value); }
        }

        public void SetPolylineVisibility(string polylineName, bool visibility)
        {
            this.SetPolylineVisibility(polylineName, visibility, true);
        }

        public void SetPolylineVisibility(string polylineName, bool visibility, bool rePaint)
        {
            if (this.geoModeller != null)
            {
                this.geoModeller.SetPolylineVisibility(polylineName, visibility);
                if (rePaint == true)
                {
                    // Passing false keeps the current view direction.
                    this.GM.Regenerate3DView(false);
                }
            }
        }

        public bool GetPolylineVisibility(string polylineName)
        {
            return (this.geoModeller != null) && this.geoModeller.GetPolylineVisibility(polylineName);
        }

        /// <summary>
        ///   SetPatchVisibility currently deals with displaying plateaus, from patchName
        /// </summary>
        public void SetPatchVisibility(string patchName, bool visibility)
        {
            // The polyline names are the lower-cased patch name plus a suffix. For example, "Arch"
            // gives "archplateau" and "archboundary".
            string lowerCasePatchName = patchName.ToLower();

            string plateauID = lowerCasePatchName+"plateau";
            string boundaryID = lowerCasePatchName+"boundary";

            // The first call skips the repaint, so the two changes trigger only one regeneration.
            this.SetPolylineVisibility(plateauID, visibility, false);
            this.SetPolylineVisibility(boundaryID, visibility);
        }

        /// <summary>
        ///   GetPatchVisibility currently deals with plateaus, named from patchName
        /// </summary>
        public bool GetPatchVisibility(string patchName)
        {
            string lowerCasePatchName = patchName.ToLower();
            string plateauID = lowerCasePatchName+"plateau";

            // Only the plateau is checked. SetPatchVisibility always sets the plateau and boundary
            // together.
            return this.GetPolylineVisibility(plateauID);
        }

        public void Refresh(bool sendGMToDisplay, bool resetViewDirection)
        {
            if (sendGMToDisplay == true)
            {
                // When requested, the model is sent to the display before the view is regenerated.
                this.geoModeller.SendGMToDisplay();
            }

            geoModeller.Regenerate3DView(resetViewDirection);
        }
	}
}
