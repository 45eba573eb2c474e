// Example: gives a student a process number with CriarNumeroProcesso and prints the key it got.
// Usage: dotnet run --project example -- "<Ident connection string>" <process number>
using MilaLia.Auxilio.CriarNumeroProcesso;

if (args.Length != 2 || !int.TryParse(args[1], out var processo))
{
    Console.Error.WriteLine("Usage: dotnet run --project example -- \"<Ident connection string>\" <process number>");
    return 1;
}

var api = new API(args[0]);
Console.WriteLine($"Process {processo} existed before: {api.ListarSeProcessoJaExiste(processo)}");
api.GravarNumeroProcesso(processo);
Console.WriteLine($"Process {processo} has student key {api.ListarPKAluno(processo)}");
return 0;
