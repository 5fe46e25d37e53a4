// Imported by LogInsightFormatter, which uses nothing from it.
namespace SecondOpinion.instantMailer { }
