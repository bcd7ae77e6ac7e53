namespace ATSIICore.Measurement.Capricorn
{
	/// <summary>
	/// List of possible transport types
	/// </summary>
	public enum ETransportType
	{
        /// <summary>
        /// Starts at 1, so zero is not a transport type.
        /// </summary>
        MODEL_A = 0x01,
        MODEL_B = 0x02,
        MODEL_C = 0x03,
        /// Configuration such as Capricorn Up, Capricorn Up2, Capricorn up with hard cart
        MODEL_D = 0x04,
        /// Configuration such as Capricorn Up with ESP, Capricorn Up2 with ESP, Gemini.
        MODEL_E = 0x05,
        /// Configuration such as Capricorn Up with HDWall, Capricorn Up2 with HDWall, Capricorn Up or Capricorn Up2 with both HDWall and ESP.
        MODEL_F = 0x06,
        /// Configuration of Gemini on-site calibration unit on Gemini rail system.
        MODEL_G = 0x07,
        /// <summary>
        /// Each _RL value is its base model plus 0x0A; for example, MODEL_A 0x01 becomes MODEL_A_RL
        /// 0x0B. Values 0x08 to 0x0A name nothing.
        /// </summary>
        MODEL_A_RL = 0x0B,
        MODEL_B_RL = 0x0C,
        MODEL_C_RL = 0x0D,
        MODEL_D_RL = 0x0E,
        MODEL_E_RL = 0x0f,
        MODEL_F_RL = 0x10,
        MODEL_G_RL = 0x11
	}
}
