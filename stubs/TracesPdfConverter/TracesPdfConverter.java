// Stand-in for TRACES' PDF converter (TRACES-PDF-CONVERTERV1.4L.jar), the Java program that turns the certificate files
// of a Form 16 / Form 16A ZIP downloaded from TRACES into PDFs (Print.GeneratingForm16 and GeneratingTracesForm16A).
// run.sh builds it under that name.
//   java -jar TRACES-PDF-CONVERTERV1.4L.jar <input folder> <output folder>
// For each <name>.txt of the input folder it writes <name>.pdf into the output folder: the text's lines in Helvetica,
// 50 lines a page. Exit code 0 when done, 1 when it could not (the reason on stderr).
import java.nio.file.*;
import java.util.*;
import static java.nio.charset.StandardCharsets.ISO_8859_1;

public class TracesPdfConverter {
    public static void main(String[] args) {
        try {
            if (args.length != 2) throw new IllegalArgumentException("Usage: java -jar TRACES-PDF-CONVERTERV1.4L.jar <input folder> <output folder>");
            Path out = Files.createDirectories(Paths.get(args[1]));
            try (DirectoryStream<Path> txts = Files.newDirectoryStream(Paths.get(args[0]), "*.txt")) {
                for (Path txt : txts) {
                    String name = txt.getFileName().toString();
                    Files.write(out.resolve(name.substring(0, name.length() - 4) + ".pdf"), pdf(Files.readAllLines(txt, ISO_8859_1)));
                }
            }
        } catch (Exception e) {
            System.err.println(e.getClass().getSimpleName() + ": " + e.getMessage());
            System.exit(1);
        }
    }

    // Objects: 1 catalog, 2 page tree, 3 font, then for each page its page and its content.
    static byte[] pdf(List<String> lines) {
        int pages = Math.max(1, (lines.size() + 49) / 50);
        List<String> obj = new ArrayList<>(List.of("<< /Type /Catalog /Pages 2 0 R >>", "",
            "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>"));
        StringBuilder kids = new StringBuilder();
        for (int i = 0; i < pages; i++) {
            StringBuilder c = new StringBuilder("BT /F1 10 Tf 40 800 Td 15 TL\n");
            for (String l : lines.subList(50 * i, Math.min(lines.size(), 50 * i + 50)))
                c.append("(").append(l.replace("\\", "\\\\").replace("(", "\\(").replace(")", "\\)")).append(") Tj T*\n");
            c.append("ET");
            kids.append(obj.size() + 1).append(" 0 R ");
            obj.add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (obj.size() + 2) + " 0 R >>");
            obj.add("<< /Length " + c.length() + " >>\nstream\n" + c + "\nendstream");
        }
        obj.set(1, "<< /Type /Pages /Kids [" + kids + "] /Count " + pages + " >>");
        StringBuilder p = new StringBuilder("%PDF-1.4\n"), xref = new StringBuilder("xref\n0 " + (obj.size() + 1) + "\n0000000000 65535 f \n");
        for (int i = 0; i < obj.size(); i++) {
            xref.append(String.format("%010d 00000 n \n", p.length()));
            p.append(i + 1).append(" 0 obj\n").append(obj.get(i)).append("\nendobj\n");
        }
        int start = p.length();
        p.append(xref).append("trailer\n<< /Size ").append(obj.size() + 1).append(" /Root 1 0 R >>\nstartxref\n").append(start).append("\n%%EOF\n");
        return p.toString().getBytes(ISO_8859_1);
    }
}
