// Stand-in for the namespace StartApp (the StartApp ad SDK). The scripts import it and use nothing of
// it; a namespace with no types satisfies a using only inside the same compilation, so the scripts'
// library compiles this file.
namespace StartApp { }
