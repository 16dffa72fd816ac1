; The suite's variables (AutoLISP symbols read with GetSym), set when the CAD program starts.
; CDCARDECQ decimals of elevations; CDQPUNTI "0" draws survey points at elevation 0; CDCARHTES text height (mm);
; obj the drawing's settings as label/value pairs ("Scala X": the scale denominator).
(setq CDCARDECQ 3)
(setq CDQPUNTI "1")
(setq CDCARHTES 1.8)
(setq obj '("Scala X" "1000"))
