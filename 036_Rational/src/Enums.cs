namespace Rational
{
    // Orders fixed by the combo indexes and loop counters cast to them (see Calculate's tables).
    public enum tipoFormulaTc { Giandotti, Giandotti2, Touron, Turazza, Pezzoli, Kirpich, KirpichM, Culvert, Pasini, Ventura, Ventura2, Maryland, Setra, Tutte }

    public enum Copertura { Nudo, Erbe, Bosco, Prato }

    public enum CoperturaKirpich { Nudo, Erbe, Asfalto }

    public enum Permeability { SemiImp, PocoImp, MedImp, MoltoImp }
}
