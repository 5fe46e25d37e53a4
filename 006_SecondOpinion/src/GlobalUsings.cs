// The MiteRen-named code of the site is written against the one SecondOpinion model.
global using SecondOpinion;
