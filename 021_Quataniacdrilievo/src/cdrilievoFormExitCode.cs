namespace Quatania.cdrilievo {
	/// <summary>
	/// Codes a form returns when it closes, telling the caller what to do next.
	/// </summary>
	public enum cdrilievoFormExitCode {
		None = 0,
		SelPol = 1		//eshibisci pannello di seleziona Poligonali/Contorni da processare
	}
}
