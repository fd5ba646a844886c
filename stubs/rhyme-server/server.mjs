// Stand-in for the rhyme server that RhymeApp downloads rhymes from. Computes perfect and near
// rhymes from the CMU pronouncing dictionary and answers GET /rhymes?word=W with JSON.
import http from 'node:http';
import { dictionary } from 'cmu-pronouncing-dictionary';

const PORT = Number(process.env.PORT || 5151);
const MAX_PER_GROUP = 100;
const TYPES = [
  { name: 'Perfect', description: 'Words that sound the same from the last stressed vowel to the end' },
  { name: 'Near', description: 'Words with the same vowels from the last stressed vowel on, but other consonants' },
];

const isVowel = (phoneme) => /\d$/.test(phoneme);

// The phonemes from the last stressed vowel (or the last vowel, where none is stressed) to the
// end, without stress digits, and the pronunciation's syllable count.
function analyse(pronunciation) {
  const phonemes = pronunciation.split(' ');
  let start = phonemes.findLastIndex((p) => /[12]$/.test(p));
  if (start < 0) start = phonemes.findLastIndex(isVowel);
  const tail = phonemes.slice(Math.max(start, 0)).map((p) => p.replace(/\d$/, ''));
  return {
    syllables: phonemes.filter(isVowel).length,
    tail: tail.join(' '),
    vowels: tail.filter((p) => /^[AEIOU]/.test(p)).join(' '),
  };
}

// Every pronunciation of every word ("word(2)" is another pronunciation of "word").
const entries = Object.entries(dictionary)
  .map(([key, pronunciation]) => ({ word: key.replace(/\(\d+\)$/, ''), ...analyse(pronunciation) }))
  .filter((e) => /^[a-z][a-z'-]*$/.test(e.word));

function group(matches) {
  const bySyllables = new Map();
  for (const { word, syllables } of matches) {
    if (!bySyllables.has(syllables)) bySyllables.set(syllables, new Set());
    bySyllables.get(syllables).add(word);
  }
  const rhymes = {};
  for (const syllables of [...bySyllables.keys()].sort((a, b) => a - b))
    rhymes[syllables] = [...bySyllables.get(syllables)].sort().slice(0, MAX_PER_GROUP);
  return rhymes;
}

function findRhymes(input) {
  const word = (input || '').trim().toLowerCase();
  if (!word) return { success: false, error: { message: 'Please enter a word' } };
  const pronunciation = dictionary[word];
  if (!pronunciation) return { success: false, error: { message: `"${word}" is not in the dictionary` } };
  const own = analyse(pronunciation);
  const others = entries.filter((e) => e.word !== word);
  const perfect = others.filter((e) => e.tail === own.tail);
  const perfectWords = new Set(perfect.map((e) => e.word));
  const near = others.filter((e) => e.vowels === own.vowels && e.tail !== own.tail && !perfectWords.has(e.word));
  const result = { success: true, word, syllables: own.syllables, rhymeTypes: [], rhymes: {} };
  for (const [type, matches] of [[TYPES[0], perfect], [TYPES[1], near]]) {
    if (matches.length === 0) continue;
    result.rhymeTypes.push(type);
    result.rhymes[type.name] = { name: type.name, rhymes: group(matches) };
  }
  if (result.rhymeTypes.length === 0) return { success: false, error: { message: `No rhymes found for "${word}"` } };
  return result;
}

http.createServer((request, response) => {
  const url = new URL(request.url, 'http://localhost');
  const found = request.method === 'GET' && url.pathname === '/rhymes';
  response.writeHead(found ? 200 : 404, { 'Content-Type': 'application/json' });
  response.end(JSON.stringify(found ? findRhymes(url.searchParams.get('word')) : { success: false, error: { message: 'Not found' } }));
}).listen(PORT, '127.0.0.1', () => console.log(`rhyme server listening on http://127.0.0.1:${PORT}/rhymes`));
